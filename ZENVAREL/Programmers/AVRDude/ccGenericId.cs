/*
 * A Windows Forms control that edits an IdWriterData record through four editors: a role list, a
 * hexadecimal hardware class, a letter part and a numeric part. Assigning Value hooks the record's
 * and its Configuration's PropertyChanged events, copies the record into the editors, and enables
 * each editor from the configuration. User edits are written back to the record and raise
 * ValueChanged, while record changes are pushed back into the editors. Every write is guarded by
 * an equality check, so an update bouncing between record and editor stops after one pass.
 */
using System;
using ZENVAREL.Programmers;

namespace ZENVAREL.Programmers.AVRDude
{
    public partial class ccGenericId : System.Windows.Forms.UserControl
    {
        #region Construction ======================================

        public ccGenericId()
        {
            // m_Value is still null here, so UpdateControls leaves every editor disabled until a
            // record is assigned.
            InitializeComponent();
            UpdateControls();
        }

        public IdWriterData Value
        {
            get { return m_Value; }
            set
            {
                // Unhooking the old record first stops its later changes from reaching this
                // control once it has been replaced.
                if (m_Value != null)
                {
                    m_Value.Configuration.PropertyChanged -= this.Configuration_PropertyChanged;
                    m_Value.PropertyChanged -= this.Value_PropertyChanged;
                }

                m_Value = value;

                if (m_Value != null)
                {
                    m_Value.Configuration.PropertyChanged += this.Configuration_PropertyChanged;
                    m_Value.PropertyChanged += this.Value_PropertyChanged;

                    // These assignments fire the editors' change handlers, which find equal values
                    // and write nothing, except that a letter part longer than AlphabeticIdSize is
                    // cut down and written back.
                    txtLetterPart.Text = m_Value.CurrentAlphabeticId;
                    numId.Value = m_Value.CurrentNumericId;
                    // numHardwareClass has a Maximum of 15, so a Class above 15 makes this
                    // assignment throw.
                    numHardwareClass.Value = m_Value.Class;
                    // Index 1 ("R") is Infrastructure; every other role is shown as index 0 ("S").
                    cbRole.SelectedIndex = m_Value.Role == IdRole.Infrastructure ? 1 : 0;
                }

                // Also runs when value is null, so clearing Value disables the editors.
                UpdateControls();
            }
        }

        #endregion Construction

        #region Change Notification ===============================

        public event EventHandler ValueChanged;

        private void RaiseValueChanged()
        {
            ValueChanged.Dispatch(this, () => EventArgs.Empty);
        }

        #endregion Change Notification

        #region Event Handlers ====================================

        /// <summary>
        /// Any configuration property may change the format or part sizes, so enablement is
        /// recomputed whatever the property name.
        /// </summary>
        private void Configuration_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateControls();
        }

        private void Value_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names not listed here are ignored; the editor set below re-enters its own
            // handler, which sees an equal value and raises nothing.
            if (e.PropertyName == nameof(Value.CurrentAlphabeticId))
            {
                txtLetterPart.Text = m_Value.CurrentAlphabeticId;
            }
            else if (e.PropertyName == nameof(Value.CurrentNumericId))
            {
                numId.Value = m_Value.CurrentNumericId;
            }
            else if (e.PropertyName == nameof(Value.Class))
            {
                numHardwareClass.Value = m_Value.Class;
            }
            else if (e.PropertyName == nameof(Value.Role))
            {
                cbRole.SelectedIndex = m_Value.Role == IdRole.Infrastructure ? 1 : 0;
            }
        }

        private void UpdateControls()
        {
            IdWriterConfiguration c = m_Value?.Configuration;
            // Role and class apply only to the IdFormat.Melvyn format. With no value or
            // configuration, every editor is disabled.
            cbRole.Enabled = ((c != null) && (c.Format == IdFormat.Melvyn));
            numHardwareClass.Enabled = ((c != null) && (c.Format == IdFormat.Melvyn));
            // A size of zero means the record has no letter part, so its editor stays disabled.
            txtLetterPart.Enabled = ((c != null) && (c.AlphabeticIdSize > 0));
            numId.Enabled = ((c != null) && (c.NumbericIdSize > 0));
        }

        private void txtLetterPart_TextChanged(object sender, EventArgs e)
        {
            if (m_Value != null)
            {
                String s = txtLetterPart.Text;
                // Setting Text re-enters this handler. With size 2 and text "ABC": the inner call
                // stores "AB" and raises ValueChanged once, then this outer call finds record and
                // text equal and does nothing more.
                if (s.Length > m_Value.Configuration.AlphabeticIdSize)
                {
                    txtLetterPart.Text = s.Substring(0, m_Value.Configuration.AlphabeticIdSize);
                }
                if (!String.Equals(m_Value.CurrentAlphabeticId, txtLetterPart.Text, StringComparison.Ordinal))
                {
                    m_Value.CurrentAlphabeticId = txtLetterPart.Text;
                    RaiseValueChanged();
                }
            }
        }

        private void numId_ValueChanged(object sender, EventArgs e)
        {
            // Minimum 0 and Maximum 4294967295 keep numId.Value within UInt32, so the conversion
            // below cannot overflow.
            if ((m_Value != null) && (m_Value.CurrentNumericId != numId.Value))
            {
                m_Value.CurrentNumericId = decimal.ToUInt32(numId.Value);
                RaiseValueChanged();
            }
        }

        private void cbRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 maps to Infrastructure; any other index, including -1, maps to Sensor.
            IdRole v = cbRole.SelectedIndex == 1 ? IdRole.Infrastructure : IdRole.Sensor;
            // Without the equality check, setting SelectedIndex from Value_PropertyChanged would
            // raise ValueChanged for a change that came from the record.
            if ((m_Value != null) && (v != m_Value.Role))
            {
                m_Value.Role = v;
                RaiseValueChanged();
            }
        }

        private void numHardwareClass_ValueChanged(object sender, EventArgs e)
        {
            // The editor's range of 0 to 15 always fits in a Byte.
            Byte v = decimal.ToByte(numHardwareClass.Value);
            if ((m_Value != null) && (m_Value.Class != v))
            {
                m_Value.Class = v;
                RaiseValueChanged();
            }
        }

        /// <summary>
        /// Null until Value is assigned; every handler checks it before touching the record.
        /// </summary>
        IdWriterData m_Value;

        #endregion Event Handlers
    }

    public partial class ccGenericId : System.Windows.Forms.UserControl
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbRole = new System.Windows.Forms.ComboBox();
            this.numHardwareClass = new System.Windows.Forms.NumericUpDown();
            this.txtLetterPart = new System.Windows.Forms.TextBox();
            this.numId = new System.Windows.Forms.NumericUpDown();
            this.ccToolTipProvider = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numHardwareClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).BeginInit();
            this.SuspendLayout();
            // 
            // cbRole
            // 
            this.cbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRole.FormattingEnabled = true;
            this.cbRole.Items.AddRange(new object[] {
            "S",
            "R"});
            this.cbRole.Location = new System.Drawing.Point(0, 0);
            this.cbRole.Name = "cbRole";
            this.cbRole.Size = new System.Drawing.Size(34, 21);
            this.cbRole.TabIndex = 0;
            this.ccToolTipProvider.SetToolTip(this.cbRole, "Select device role");
            this.cbRole.SelectedIndexChanged += new System.EventHandler(this.cbRole_SelectedIndexChanged);
            // 
            // numHardwareClass
            // 
            this.numHardwareClass.Hexadecimal = true;
            this.numHardwareClass.Location = new System.Drawing.Point(40, 0);
            this.numHardwareClass.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numHardwareClass.Name = "numHardwareClass";
            this.numHardwareClass.Size = new System.Drawing.Size(36, 20);
            this.numHardwareClass.TabIndex = 1;
            this.ccToolTipProvider.SetToolTip(this.numHardwareClass, "Select hardware class value");
            this.numHardwareClass.ValueChanged += new System.EventHandler(this.numHardwareClass_ValueChanged);
            // 
            // txtLetterPart
            // 
            this.txtLetterPart.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLetterPart.Location = new System.Drawing.Point(82, 0);
            this.txtLetterPart.Name = "txtLetterPart";
            this.txtLetterPart.Size = new System.Drawing.Size(47, 20);
            this.txtLetterPart.TabIndex = 2;
            this.txtLetterPart.Text = "AA";
            this.txtLetterPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ccToolTipProvider.SetToolTip(this.txtLetterPart, "Letter part of serial number");
            this.txtLetterPart.TextChanged += new System.EventHandler(this.txtLetterPart_TextChanged);
            // 
            // numId
            // 
            this.numId.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numId.Location = new System.Drawing.Point(135, 0);
            this.numId.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.numId.Name = "numId";
            this.numId.Size = new System.Drawing.Size(107, 20);
            this.numId.TabIndex = 3;
            this.numId.ThousandsSeparator = true;
            this.ccToolTipProvider.SetToolTip(this.numId, "Numeric part of serial number");
            this.numId.Value = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.numId.ValueChanged += new System.EventHandler(this.numId_ValueChanged);
            // 
            // ccGenericId
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtLetterPart);
            this.Controls.Add(this.numId);
            this.Controls.Add(this.numHardwareClass);
            this.Controls.Add(this.cbRole);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Name = "ccGenericId";
            this.Size = new System.Drawing.Size(248, 21);
            ((System.ComponentModel.ISupportInitialize)(this.numHardwareClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

        /// <summary>
        /// From left to right the editors are the role, hardware class, letter part and numeric
        /// part.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRole;
        private System.Windows.Forms.NumericUpDown numHardwareClass;
        private System.Windows.Forms.TextBox txtLetterPart;
        private System.Windows.Forms.NumericUpDown numId;
        private System.Windows.Forms.ToolTip ccToolTipProvider;
    }
}
