/*
 * A dialog that wraps the command editor control with OK, Cancel and an optional Help button. The
 * constructor links the location helper to the form and shows Help only when a documentation
 * provider is registered. It then hands the required values and evaluator to the editor before
 * setting the initial command.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Documentation;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Controls;
using System.Diagnostics.CodeAnalysis;

namespace IPControlLibrary.Design
{
    public partial class frmCommandEditor : Form
    {
        private readonly IDocProvider m_DocProvider;

        public frmCommandEditor(string strCommand, IControlValueService AvailableValues, IExpressionEvaluator ExpressionEngine)
        {
            InitializeComponent();
            RestoreFormLocation.Parent = this;

            m_DocProvider = ZENVAREL.Services.AppServices.GetService<IDocProvider>();
            bttnHelp.Visible = (m_DocProvider != null);

            // Both arguments are required; a null throws before the command text is set.
            ccCommandEditor.AvailableValues = AvailableValues ?? throw new ArgumentNullException("AvailableValues");
            ccCommandEditor.ExpressionEvaluator = ExpressionEngine ?? throw new ArgumentNullException("ExpressionEngine");
            ccCommandEditor.Command = strCommand;
        }

        public string Command
        {
            get { return ccCommandEditor.Command; }
            set { ccCommandEditor.Command = value; }
        }
        
        private void bttnHelp_Click(object sender, EventArgs e)
        {
            // Matches the button's visibility, which is set only when a provider was found.
            if (null != m_DocProvider)
                m_DocProvider.ShowHelp("InterfacePanel:Designer", "Dialog:CommandEditor", "CommandEditor");
        }
    }
}
