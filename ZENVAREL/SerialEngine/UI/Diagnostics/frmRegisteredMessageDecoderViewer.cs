using System;
using System.Reflection;
using System.Windows.Forms;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.UI.Diagnostics
{
    /// <summary>
    /// Debug view of the message decoders the protocol manager found: id, description and type.
    /// </summary>
    public partial class frmRegisteredMessageDecoderViewer : Form
    {
        public frmRegisteredMessageDecoderViewer(ProtocolManager Manager)
        {
            InitializeComponent();
            foreach (Type Decoder in Manager.Decoders)
            {
                var Attribute = Decoder.GetCustomAttribute<MessageDecoderAttribute>();
                lvDecoders.Items.Add(new ListViewItem(new[] { Attribute.Id, Attribute.Description, Decoder.FullName }));
            }
        }
    }
}
