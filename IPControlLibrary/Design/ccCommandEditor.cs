/*
 * A user control for editing a command string and previewing the messages it builds. Text from the
 * component selector or the special-character menu replaces the current selection in the command
 * box. The Test button builds messages from the command using the available named values and the
 * expression evaluator. It then shows them as ASCII text or hyphen-separated hex bytes. Testing
 * needs both AvailableValues and ExpressionEvaluator set, which UpdateControls checks whenever
 * either changes. The chosen output format is kept in a static field and becomes the starting
 * format of later instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Builders;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Controls;

namespace IPControlLibrary.Design
{
    public partial class ccCommandEditor : UserControl
    {
        public enum MessageFormat
        {
            Ascii=0,
            Binary,
        }

        /// <summary>
        /// Messages from the last successful test, kept so the preview can be redrawn when the
        /// format changes; null until a test succeeds.
        /// </summary>
        private IEnumerable<IMessage> m_LastResult;
        /// <summary>
        /// Static, so the format index chosen in one editor becomes the starting selection of the
        /// next one constructed.
        /// </summary>
        private static int m_nResultFormat;
        private IControlValueService m_AvailableValues;
        private IExpressionEvaluator m_ExpressionEvaluator;

        public ccCommandEditor()
        {
            InitializeComponent();

            // Changing the selection from none raises SelectedIndexChanged, which runs ShowResult
            // with no result yet and leaves the preview blank.
            cbResultFormat.SelectedIndex = m_nResultFormat;
            UpdateControls();
        }

        public IControlValueService AvailableValues
        {
            get { return m_AvailableValues; }
            set
            {
                m_AvailableValues = value;
                UpdateControls();
                ccAvailableCommands.AvailableValues = m_AvailableValues;
            }
        }

        public IExpressionEvaluator ExpressionEvaluator
        {
            get { return m_ExpressionEvaluator; }
            set
            {
                m_ExpressionEvaluator = value;
                UpdateControls();
            }
        }

        private void UpdateControls()
        {
            // Don't allow testing where there are no available values to start with.
            bttnTest.Enabled = m_AvailableValues != null && (m_ExpressionEvaluator != null);
            ccAvailableCommands.Enabled = m_AvailableValues != null;
        }

        public string Command
        {
            get { return txtCommand.Text; }
            set { txtCommand.Text = value; }
        }

        public MessageFormat SelectedMessageFormat
        {
            // Any index other than 0 reads as Binary, including -1 when nothing is selected.
            get { return (cbResultFormat.SelectedIndex == 0) ? MessageFormat.Ascii : MessageFormat.Binary; }
            set
            {
                switch (value)
                {
                    case MessageFormat.Ascii:
                        cbResultFormat.SelectedIndex = 0;
                        break;

                    case MessageFormat.Binary:
                        cbResultFormat.SelectedIndex = 1;
                        break;
                        
                    default:
                        throw new ArgumentOutOfRangeException("value", string.Format("{0} is unknown", value));
                }
            }
        }

        private void ccAvailableCommands_InsertText(object sender, InsertTextArgs e)
        {
            InsertText(e.Text);
        }

        private void InsertText(string strText)
        {
            // Replaces the selection, or inserts at the caret when nothing is selected, then marks
            // the box modified and returns focus so typing can continue.
            txtCommand.SelectedText = strText;
            txtCommand.Modified = true;
            txtCommand.Focus();
        }

        private void bttnTest_Click(object sender, EventArgs e)
        {
            try
            {
                var builder = new CompositeMessageBuilder();
                // Only evaluation and value errors are caught and shown in the preview; any other
                // exception propagates out of the handler.
                var msg = builder.Build(txtCommand.Text, m_AvailableValues.NamedValues, m_ExpressionEvaluator);
                ShowResult(msg);
            }
            catch (Exception ex) when (ex is ZENVAREL.Protocols.Expressions.EvaluationException || ex is ValueException)
            {
                ShowResult(string.Format("Error: {0}", ex.Message));
            }
        }

        /// <summary>
        /// A null result clears the preview, and an empty build shows a grey "(empty)". In every
        /// case the format box is re-enabled and the background reset, undoing the error display of
        /// ShowResult(string).
        /// </summary>
        private void ShowResult(IEnumerable<IMessage> Msg)
        {
            if (null == Msg)
                txtTest.Text = string.Empty;
            else
            {
                string strResult = FormatMessage(Msg, SelectedMessageFormat);

                if (string.IsNullOrEmpty(strResult))
                {
                    txtTest.Text = "(empty)";
                    txtTest.ForeColor = Color.Gray;
                }
                else
                {
                    txtTest.Text = strResult;
                    txtTest.ForeColor = SystemColors.ControlText;
                }
            }
            this.m_LastResult = Msg;
            this.cbResultFormat.Enabled = true;
            txtTest.BackColor = SystemColors.Control;
        }

        private string FormatMessage(IEnumerable<IMessage> Messages, MessageFormat Format)
        {
            var strResult = new StringBuilder();

            foreach (var msg in Messages)
            { 
                // We need an array to be able to convert to string. We can do this much, much more efficiently, but don't currently
                // need to. Also note that binary output has a trailing new line after every message.
                byte[] MsgBytes = msg.GetBlockIterator().SelectMany(x => x).ToArray();
            
                switch (Format)
                {
                    case MessageFormat.Ascii:
                        strResult.Append(Encoding.ASCII.GetString(MsgBytes));
                        break;

                    case MessageFormat.Binary:
                        strResult.AppendLine(BitConverter.ToString(MsgBytes));
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("Format", string.Format("{0} isn't supported", Format));
                }
            }

            return strResult.ToString();
        }

        private void ShowResult(string strErrorResult)
        {
            // The format box is disabled because there is no message to reformat; m_LastResult
            // keeps the previous successful result.
            cbResultFormat.Enabled = false;
            txtTest.BackColor = Color.FromArgb(255, 192, 192);
            txtTest.Text = strErrorResult;
        }

        private void cbResultFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Redraws the last result in the new format, then records the index for editors
            // created later.
            ShowResult(m_LastResult);
            m_nResultFormat = cbResultFormat.SelectedIndex;
        }

        public event EventHandler CommandChanged;

        private void txtCommand_TextChanged(object sender, EventArgs e)
        {
            CommandChanged?.Invoke(this, e);
        }

        private void bttnInsertSpecialCharacters_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the menu just below the button as soon as the mouse goes down.
            cmsSpecialCharacters.Show(bttnInsertSpecialCharacters, new Point(0, bttnInsertSpecialCharacters.Height));
        }
        
        private void mnuInsertSpecialCharactors_Click(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (null != menuItem)
            {
                // Each menu item's Tag holds the escaped text to insert, such as \r\n; an item
                // with no Tag inserts nothing.
                string strInsert = (string)menuItem.Tag;
                if (string.IsNullOrEmpty(strInsert) == false)
                {
                    InsertText(strInsert);
                }
            }
        }
    }

    /// <summary>
    /// Carries the text that the component selector asks to insert into the command.
    /// </summary>
    public class InsertTextArgs : EventArgs
    {
        public InsertTextArgs(string strText)
        {
            Text = strText;
        }

        public string Text { get; private set; }
    }

}
