using System.Collections.Generic;
using System.Windows.Forms;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.UI.Diagnostics
{
    /// <summary>
    /// Debug view of the registered data destinations: the global ones, then each source's own,
    /// one group each, with the interface registered as, the object's type and the channel.
    /// </summary>
    public partial class frmProtocolViewer : Form
    {
        public frmProtocolViewer(IReadOnlyList<DataDestination> GlobalDestinations, IReadOnlyList<SerialSource> Sources)
        {
            InitializeComponent();
            AddGroup("Global", GlobalDestinations);
            foreach (SerialSource Source in Sources)
            {
                AddGroup(Source.DisplayName, ((IDataDestinationDiagnostics)Source.DataDestinations).Destinations);
            }
        }

        private void AddGroup(string strName, IReadOnlyList<DataDestination> Destinations)
        {
            var Group = lvDestinations.Groups.Add(strName, strName);
            foreach (DataDestination Destination in Destinations)
            {
                lvDestinations.Items.Add(new ListViewItem(new[]
                {
                    Destination.Interface.FullName,
                    Destination.Destination.GetType().FullName,
                    Destination.Channel ?? "(all)"
                }, Group));
            }
        }
    }
}
