/*
 * A modal editor for a collection of named commands that binds a new CommandCollection, built from
 * the supplied one, to a read-only grid and exposes it through Commands. Selecting a row loads its
 * name and command into two text boxes, and their TextChanged handlers write changes back into
 * that row's cells; names are limited to letters, digits and underscores. A context menu, built
 * once from the container's IComponentWithValue components, inserts bracketed property references
 * into the command text at the cursor. OK stays disabled until a row is changed through the text
 * boxes or Delete is clicked with rows selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IPControlLibrary.Controls;
using IPControlLibrary.Properties;

namespace IPControlLibrary.Protocols.Text.Design
{
    public class frmCommandEditor : Form
    {
        private IContainer components;

        private CommandCollection m_Commands;
        /// <summary>
        /// Its IComponentWithValue components fill the insert menu; when it is null the
        /// add-component button starts disabled.
        /// </summary>
        private IContainer m_Container;
        private ZENVAREL.Controls.SafeDataGridView dgCommands;
        private Button bttnCancel;
        private Label label2;
        private TextBox txtName;
        private Button bttnAdd;
        private Label label3;
        private TextBox txtCommand;
        private Button bttnOK;
        private Button bttnDelete;
        private Panel panel1;
        private ErrorProvider epCommands;
        private Button bttnAddComponent;
        private ContextMenuStrip ctxAddComponent;

        /// <summary>
        /// Row the text boxes are editing; the TextChanged handlers write only while the grid's
        /// current cell is still in this row.
        /// </summary>
        private DataGridViewRow m_CurrentRow;

        public frmCommandEditor(CommandCollection Commands, IContainer Container)
        {
            InitializeComponent();

            m_Container = Container;
            bttnAddComponent.Enabled = m_Container != null;

            m_Commands = new CommandCollection(Commands);

            var bs = new BindingSource(m_Commands, null);
            dgCommands.DataSource = bs;

            bttnOK.Enabled = false;
            bttnDelete.Enabled = false;

            // The menu is built only here, so components added to the container later do not
            // appear in it.
            PopulateKnownItemsMenu();
        }

        public CommandCollection Commands
        {
            get { return m_Commands; }
        }

        private void bttnAdd_Click(object sender, EventArgs e)
        {
            // The new row is found by comparing column 0 with the generated name and is made
            // current, which loads it into the text boxes through CurrentCellChanged.
            string strName = m_Commands.GetUniqueName();

            m_Commands.Add(new NamedCommand(strName, string.Empty));

            foreach (DataGridViewRow r in dgCommands.Rows)
            {
                bool bSelected = strName.Equals((string)r.Cells[0].Value, StringComparison.CurrentCulture);
                r.Selected = bSelected;

                if (bSelected)
                {
                    dgCommands.CurrentCell = r.Cells[0];
                }
            }

            txtCommand.Focus();
        }

        private void bttnDelete_Click(object sender, EventArgs e)
        {
            string strCommand = string.Empty;
            string strMessage = string.Empty;
            int nSelectedCommands = dgCommands.SelectedRows.Count;

            // The selection can change between enabling this button and the click, so it is
            // checked again here.
            if (nSelectedCommands == 0)
            {
                // nothing to delete
                bttnDelete.Enabled = false;
                return;
            }

            // Only the single-row message uses this first selected name.
            strCommand = dgCommands.SelectedRows[0].Cells[0].Value.ToString();

            // compose an appropriate message for 1 or several selected items
            if (nSelectedCommands == 1)
            {
                strMessage = string.Format(Resources.DeleteCommand, strCommand);
            }
            else if (nSelectedCommands > 1)
            {
                strMessage = string.Format(Resources.DeleteSeveralCommands, nSelectedCommands);
            }

            DialogResult result = (nSelectedCommands > 0) ?
                MessageBox.Show(this, strMessage, Application.ProductName, MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question) :
                DialogResult.No;

            if (result == DialogResult.Yes)
            {
                // Removes one row at a time until none are selected, because each removal changes
                // SelectedRows.
                while (dgCommands.SelectedRows.Count > 0)
                {
                    dgCommands.Rows.Remove(dgCommands.SelectedRows[0]);
                }
            }

            // Enabled whether or not the removal was confirmed.
            bttnOK.Enabled = true;
        }

        private void dgCommands_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            int iSelected = dgCommands.Rows.Count > 0 ? dgCommands.SelectedRows.Count : 0;
            bttnDelete.Enabled = (iSelected > 0);
        }

        private void dgCommands_CurrentCellChanged(object sender, EventArgs e)
        {
            EditValue(dgCommands.CurrentCell);
        }

        private void EditValue(DataGridViewCell Cell)
        {
            EditValue(Cell == null ? null : dgCommands.CurrentCell.OwningRow);
        }

        private void EditValue(DataGridViewRow Row)
        {
            // if there's no selected row, don't edit a value yet
            txtCommand.Enabled = Row != null;
            txtName.Enabled = Row != null;
            bttnAddComponent.Enabled = Row != null;

            // m_CurrentRow is updated only after the boxes are filled, so the TextChanged handlers
            // fired by those assignments see it differ from the grid's current row and do not copy
            // the new row's values into the previous row.
            if (Row != null && m_CurrentRow != Row)
            {
                txtName.Text = (string) Row.Cells[0].Value;
                txtCommand.Text = (string)Row.Cells[1].Value;

                m_CurrentRow = Row;
            }
        }

        private void txtCommand_TextChanged(object sender, EventArgs e)
        {
            if (m_CurrentRow != null && dgCommands.CurrentCell != null &&
                dgCommands.CurrentCell.OwningRow == m_CurrentRow)
            {
                // Column 1 holds the command text and column 0 holds the name.
                m_CurrentRow.Cells[1].Value = txtCommand.Text;
                bttnOK.Enabled = true;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // A name that fails CheckName is not written to the row; the error provider marks the
            // box instead.
            if (m_CurrentRow != null && dgCommands.CurrentCell != null &&
                dgCommands.CurrentCell.OwningRow == m_CurrentRow && CheckName())
            {
                m_CurrentRow.Cells[0].Value = txtName.Text;
                bttnOK.Enabled = true;
            }
        }

        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps focus in txtName until the name is valid.
            e.Cancel = !CheckName();
        }

        /// <summary>
        /// Rejects an empty name or any character other than a letter, digit or underscore: "cmd_1"
        /// passes and "cmd-1" fails at '-'. Char.IsLetterOrDigit also accepts non-ASCII letters.
        /// </summary>
        private bool CheckName()
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                epCommands.SetError(txtName, Properties.Resources.ERR_EmptyCommandName);
                return false;
            }

            string strTemp = txtName.Text;
            foreach (char c in strTemp)
            {
                if (!Char.IsLetterOrDigit(c) && c != '_')
                {
                    epCommands.SetError(txtName, Properties.Resources.ERR_InvalidCommandName);
                    return false;
                }
            }

            epCommands.SetError(txtName, null);
            return true;
        }

        private void txtName_Validated(object sender, EventArgs e)
        {
            epCommands.SetError(txtName, null);
        }

        private void bttnAddComponent_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens on mouse down rather than on click, anchored to the button.
            ctxAddComponent.Show(bttnAddComponent, new Point(0, 0), ToolStripDropDownDirection.BelowLeft);
        }

        private void PopulateKnownItemsMenu()
        {
            if (m_Container != null)
            {
                foreach (object c in m_Container.Components)
                {
                    IComponentWithValue cv = c as IComponentWithValue;
                    if (cv != null)
                    {
                        AddToContextMenu(cv);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one submenu per component, titled with its Identity and its toolbox image if it has
        /// one, holding one item for each browsable property of cItem.Value.
        /// </summary>
        private void AddToContextMenu(IComponentWithValue cItem)
        {
            // add top level entry for each component
            var ctxComponent = new ToolStripMenuItem(cItem.Identity);

            var attr = Attribute.GetCustomAttribute(cItem.GetType(), typeof (ToolboxBitmapAttribute)) as
                ToolboxBitmapAttribute;

            if (attr != null)
            {
                var img = attr.GetImage(cItem);
                if (img != null)
                {
                    ctxComponent.Image = img;
                }
            }

            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(cItem.Value))
            {
                var da = p.Attributes[typeof (BrowsableAttribute)] as BrowsableAttribute;

                // only care about browsable properties
                if (da != null && da.Browsable)
                {
                    var img = GetTypeImage(p.ComponentType);

                    var miItem = new ToolStripMenuItem(p.Name);
                    if (img != null)
                    {
                        miItem.Image = img;
                    }

                    // The Tag is the text to insert: a component "Pump" with a property "Speed"
                    // gives "[Pump.Speed]".
                    miItem.Tag = string.Format("[{0}.{1}]", cItem.Identity, p.Name);
                    miItem.Click += new EventHandler(InsertVariable_Click);

                    ctxComponent.DropDownItems.Add(miItem);
                }
            }

            ctxAddComponent.Items.Add(ctxComponent);
        }

        /// <summary>
        /// Only char, string, decimal and int have icons; any other type returns null and the item
        /// shows no image.
        /// </summary>
        private Image GetTypeImage(Type t)
        {
            if (t == typeof(char))
            {
                return Resources.TypeCharacter;
            }
            
            if (t == typeof(string))
            {
                return Resources.TypeString;
            }
            
            if (t == typeof(decimal))
            {
                return Resources.TypeDecimal;
            }
            
            if (t == typeof(int))
            {
                return Resources.TypeInteger;
            }

            return null;
        }

        private void InsertVariable_Click(object sender, EventArgs e)
        {
            var tsItem = sender as ToolStripMenuItem;
            if (tsItem != null)
            {
                // get name from tag, and insert into command at cursor
                string strName = tsItem.Tag as string;
                if (!string.IsNullOrEmpty(strName))
                {
                    // Replaces the selected text, or inserts at the caret when nothing is
                    // selected.
                    txtCommand.SelectedText = strName;
                    txtCommand.Modified = true;
                    txtCommand.Focus();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, edited only in code, and users cannot add or delete rows in it,
        /// so names and commands change only through the text boxes and the Add and Delete buttons.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dgCommands = new ZENVAREL.Controls.SafeDataGridView();
            bttnCancel = new Button();
            label2 = new Label();
            txtName = new TextBox();
            bttnAdd = new Button();
            label3 = new Label();
            txtCommand = new TextBox();
            bttnOK = new Button();
            bttnDelete = new Button();
            panel1 = new Panel();
            bttnAddComponent = new Button();
            epCommands = new ErrorProvider(components);
            ctxAddComponent = new ContextMenuStrip(components);
            ((ISupportInitialize)(dgCommands)).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)(epCommands)).BeginInit();
            SuspendLayout();
            // 
            // dgCommands
            // 
            dgCommands.AllowUserToAddRows = false;
            dgCommands.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(224, 224, 224);
            dgCommands.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgCommands.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgCommands.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgCommands.BorderStyle = BorderStyle.Fixed3D;
            dgCommands.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgCommands.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgCommands.Location = new Point(12, 12);
            dgCommands.Name = "dgCommands";
            dgCommands.ReadOnly = true;
            dgCommands.Size = new Size(483, 246);
            dgCommands.TabIndex = 0;
            dgCommands.CurrentCellChanged += new EventHandler(dgCommands_CurrentCellChanged);
            dgCommands.RowStateChanged += new DataGridViewRowStateChangedEventHandler(dgCommands_RowStateChanged);
            // 
            // bttnCancel
            // 
            bttnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bttnCancel.DialogResult = DialogResult.Cancel;
            bttnCancel.Location = new Point(408, 90);
            bttnCancel.Name = "bttnCancel";
            bttnCancel.Size = new Size(75, 23);
            bttnCancel.TabIndex = 1;
            bttnCancel.Text = "Cancel";
            bttnCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(2, 32);
            label2.Name = "label2";
            label2.Size = new Size(38, 13);
            label2.TabIndex = 5;
            label2.Text = "Name:";
            // 
            // txtName
            // 
            txtName.Location = new Point(65, 29);
            txtName.Name = "txtName";
            txtName.Size = new Size(337, 20);
            txtName.TabIndex = 6;
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtName.Validating += new System.ComponentModel.CancelEventHandler(txtName_Validating);
            txtName.Validated += new EventHandler(txtName_Validated);
            // 
            // bttnAdd
            // 
            bttnAdd.Location = new Point(0, 0);
            bttnAdd.Name = "bttnAdd";
            bttnAdd.Size = new Size(75, 23);
            bttnAdd.TabIndex = 7;
            bttnAdd.Text = "Add";
            bttnAdd.UseVisualStyleBackColor = true;
            bttnAdd.Click += new EventHandler(bttnAdd_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(2, 58);
            label3.Name = "label3";
            label3.Size = new Size(57, 13);
            label3.TabIndex = 5;
            label3.Text = "Command:";
            // 
            // txtCommand
            // 
            txtCommand.Location = new Point(65, 55);
            txtCommand.Name = "txtCommand";
            txtCommand.Size = new Size(337, 20);
            txtCommand.TabIndex = 6;
            txtCommand.TextChanged += new EventHandler(txtCommand_TextChanged);
            // 
            // bttnOK
            // 
            bttnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bttnOK.DialogResult = DialogResult.OK;
            bttnOK.Location = new Point(327, 90);
            bttnOK.Name = "bttnOK";
            bttnOK.Size = new Size(75, 23);
            bttnOK.TabIndex = 1;
            bttnOK.Text = "OK";
            bttnOK.UseVisualStyleBackColor = true;
            // 
            // bttnDelete
            // 
            bttnDelete.Location = new Point(81, 0);
            bttnDelete.Name = "bttnDelete";
            bttnDelete.Size = new Size(75, 23);
            bttnDelete.TabIndex = 7;
            bttnDelete.Text = "Delete";
            bttnDelete.UseVisualStyleBackColor = true;
            bttnDelete.Click += new EventHandler(bttnDelete_Click);
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(bttnAddComponent);
            panel1.Controls.Add(bttnDelete);
            panel1.Controls.Add(bttnOK);
            panel1.Controls.Add(bttnCancel);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(bttnAdd);
            panel1.Controls.Add(txtName);
            panel1.Controls.Add(txtCommand);
            panel1.Controls.Add(label3);
            panel1.Location = new Point(12, 264);
            panel1.Name = "panel1";
            panel1.Size = new Size(483, 114);
            panel1.TabIndex = 8;
            // 
            // bttnAddComponent
            // 
            bttnAddComponent.Image = Resources.AddComponent;
            bttnAddComponent.Location = new Point(408, 53);
            bttnAddComponent.Name = "bttnAddComponent";
            bttnAddComponent.Size = new Size(40, 23);
            bttnAddComponent.TabIndex = 8;
            bttnAddComponent.UseVisualStyleBackColor = true;
            bttnAddComponent.MouseDown += new MouseEventHandler(bttnAddComponent_MouseDown);
            // 
            // epCommands
            // 
            epCommands.ContainerControl = this;
            // 
            // ctxAddComponent
            // 
            ctxAddComponent.Name = "ctxAddComponent";
            ctxAddComponent.Size = new Size(61, 4);
            // 
            // frmCommandEditor
            // 
            AcceptButton = bttnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bttnCancel;
            ClientSize = new Size(507, 390);
            Controls.Add(panel1);
            Controls.Add(dgCommands);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCommandEditor";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Command Editor";
            ((ISupportInitialize)(dgCommands)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(epCommands)).EndInit();
            ResumeLayout(false);
        }
    }
}
