using System;
using System.Resources;
using ZedGraph;
using System.Windows.Forms;

namespace ZENVAREL
{
    partial class ccAxisScaleDateTime
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.chkAutoMajorTick = new System.Windows.Forms.CheckBox();
            this.chkAutoMin = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkAutoMinorTick = new System.Windows.Forms.CheckBox();
            this.lblLimitMaximum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAutoMax = new System.Windows.Forms.CheckBox();
            this.lblLimitMinimum = new System.Windows.Forms.Label();
            this.dtMax = new System.Windows.Forms.DateTimePicker();
            this.dtMin = new System.Windows.Forms.DateTimePicker();
            this.numMajorTick = new System.Windows.Forms.NumericUpDown();
            this.numMinorTick = new System.Windows.Forms.NumericUpDown();
            this.cbMajorUnit = new System.Windows.Forms.ComboBox();
            this.cbMinorUnit = new System.Windows.Forms.ComboBox();
            this.scLimitControls = new System.Windows.Forms.SplitContainer();
            this.lblRunCurrentTime = new System.Windows.Forms.Label();
            this.lblRunDuration = new System.Windows.Forms.Label();
            this.lblRunMaximum = new System.Windows.Forms.Label();
            this.cbRunDurationUnit = new System.Windows.Forms.ComboBox();
            this.numRunDuration = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.rbFixed = new System.Windows.Forms.RadioButton();
            this.rbRun = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numMajorTick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinorTick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scLimitControls)).BeginInit();
            this.scLimitControls.Panel1.SuspendLayout();
            this.scLimitControls.Panel2.SuspendLayout();
            this.scLimitControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRunDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAutoMajorTick
            // 
            this.chkAutoMajorTick.AutoSize = true;
            this.chkAutoMajorTick.Location = new System.Drawing.Point(85, 84);
            this.chkAutoMajorTick.Name = "chkAutoMajorTick";
            this.chkAutoMajorTick.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMajorTick.TabIndex = 5;
            this.chkAutoMajorTick.Text = "Auto";
            this.chkAutoMajorTick.UseVisualStyleBackColor = true;
            this.chkAutoMajorTick.CheckedChanged += new System.EventHandler(this.chkAutoMajorTick_CheckedChanged);
            // 
            // chkAutoMin
            // 
            this.chkAutoMin.AutoSize = true;
            this.chkAutoMin.Location = new System.Drawing.Point(85, 7);
            this.chkAutoMin.Name = "chkAutoMin";
            this.chkAutoMin.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMin.TabIndex = 1;
            this.chkAutoMin.Text = "Auto";
            this.chkAutoMin.UseVisualStyleBackColor = true;
            this.chkAutoMin.CheckedChanged += new System.EventHandler(this.chkAutoMin_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Minor Tick:";
            // 
            // chkAutoMinorTick
            // 
            this.chkAutoMinorTick.AutoSize = true;
            this.chkAutoMinorTick.Location = new System.Drawing.Point(85, 109);
            this.chkAutoMinorTick.Name = "chkAutoMinorTick";
            this.chkAutoMinorTick.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMinorTick.TabIndex = 9;
            this.chkAutoMinorTick.Text = "Auto";
            this.chkAutoMinorTick.UseVisualStyleBackColor = true;
            this.chkAutoMinorTick.CheckedChanged += new System.EventHandler(this.chkAutoMinorTick_CheckedChanged);
            // 
            // lblLimitMaximum
            // 
            this.lblLimitMaximum.AutoSize = true;
            this.lblLimitMaximum.Location = new System.Drawing.Point(3, 34);
            this.lblLimitMaximum.Name = "lblLimitMaximum";
            this.lblLimitMaximum.Size = new System.Drawing.Size(54, 13);
            this.lblLimitMaximum.TabIndex = 3;
            this.lblLimitMaximum.Text = "Maximum:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Major Tick:";
            // 
            // chkAutoMax
            // 
            this.chkAutoMax.AutoSize = true;
            this.chkAutoMax.Location = new System.Drawing.Point(85, 32);
            this.chkAutoMax.Name = "chkAutoMax";
            this.chkAutoMax.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMax.TabIndex = 4;
            this.chkAutoMax.Text = "Auto";
            this.chkAutoMax.UseVisualStyleBackColor = true;
            this.chkAutoMax.CheckedChanged += new System.EventHandler(this.chkAutoMax_CheckedChanged);
            // 
            // lblLimitMinimum
            // 
            this.lblLimitMinimum.AutoSize = true;
            this.lblLimitMinimum.Location = new System.Drawing.Point(3, 9);
            this.lblLimitMinimum.Name = "lblLimitMinimum";
            this.lblLimitMinimum.Size = new System.Drawing.Size(51, 13);
            this.lblLimitMinimum.TabIndex = 0;
            this.lblLimitMinimum.Text = "Minimum:";
            // 
            // dtMax
            // 
            this.dtMax.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtMax.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMax.Location = new System.Drawing.Point(140, 27);
            this.dtMax.Name = "dtMax";
            this.dtMax.Size = new System.Drawing.Size(177, 20);
            this.dtMax.TabIndex = 5;
            // 
            // dtMin
            // 
            this.dtMin.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtMin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMin.Location = new System.Drawing.Point(140, 3);
            this.dtMin.Name = "dtMin";
            this.dtMin.Size = new System.Drawing.Size(177, 20);
            this.dtMin.TabIndex = 2;
            // 
            // numMajorTick
            // 
            this.numMajorTick.DecimalPlaces = 2;
            this.numMajorTick.Location = new System.Drawing.Point(140, 82);
            this.numMajorTick.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMajorTick.Name = "numMajorTick";
            this.numMajorTick.Size = new System.Drawing.Size(68, 20);
            this.numMajorTick.TabIndex = 6;
            this.numMajorTick.ThousandsSeparator = true;
            // 
            // numMinorTick
            // 
            this.numMinorTick.DecimalPlaces = 2;
            this.numMinorTick.Location = new System.Drawing.Point(140, 108);
            this.numMinorTick.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMinorTick.Name = "numMinorTick";
            this.numMinorTick.Size = new System.Drawing.Size(68, 20);
            this.numMinorTick.TabIndex = 10;
            this.numMinorTick.ThousandsSeparator = true;
            // 
            // cbMajorUnit
            // 
            this.cbMajorUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMajorUnit.FormattingEnabled = true;
            this.cbMajorUnit.Location = new System.Drawing.Point(214, 82);
            this.cbMajorUnit.Name = "cbMajorUnit";
            this.cbMajorUnit.Size = new System.Drawing.Size(103, 21);
            this.cbMajorUnit.TabIndex = 7;
            // 
            // cbMinorUnit
            // 
            this.cbMinorUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMinorUnit.FormattingEnabled = true;
            this.cbMinorUnit.Location = new System.Drawing.Point(214, 107);
            this.cbMinorUnit.Name = "cbMinorUnit";
            this.cbMinorUnit.Size = new System.Drawing.Size(103, 21);
            this.cbMinorUnit.TabIndex = 11;
            // 
            // scLimitControls
            // 
            this.scLimitControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scLimitControls.Location = new System.Drawing.Point(0, 22);
            this.scLimitControls.Name = "scLimitControls";
            // 
            // scLimitControls.Panel1
            // 
            this.scLimitControls.Panel1.Controls.Add(this.lblLimitMinimum);
            this.scLimitControls.Panel1.Controls.Add(this.chkAutoMin);
            this.scLimitControls.Panel1.Controls.Add(this.chkAutoMax);
            this.scLimitControls.Panel1.Controls.Add(this.lblLimitMaximum);
            this.scLimitControls.Panel1.Controls.Add(this.dtMin);
            this.scLimitControls.Panel1.Controls.Add(this.dtMax);
            // 
            // scLimitControls.Panel2
            // 
            this.scLimitControls.Panel2.Controls.Add(this.lblRunCurrentTime);
            this.scLimitControls.Panel2.Controls.Add(this.lblRunDuration);
            this.scLimitControls.Panel2.Controls.Add(this.lblRunMaximum);
            this.scLimitControls.Panel2.Controls.Add(this.cbRunDurationUnit);
            this.scLimitControls.Panel2.Controls.Add(this.numRunDuration);
            this.scLimitControls.Panel2Collapsed = true;
            this.scLimitControls.Size = new System.Drawing.Size(484, 55);
            this.scLimitControls.SplitterDistance = 161;
            this.scLimitControls.TabIndex = 3;
            // 
            // lblRunCurrentTime
            // 
            this.lblRunCurrentTime.AutoSize = true;
            this.lblRunCurrentTime.Location = new System.Drawing.Point(82, 34);
            this.lblRunCurrentTime.Name = "lblRunCurrentTime";
            this.lblRunCurrentTime.Size = new System.Drawing.Size(62, 13);
            this.lblRunCurrentTime.TabIndex = 4;
            this.lblRunCurrentTime.Text = "current time";
            // 
            // lblRunDuration
            // 
            this.lblRunDuration.AutoSize = true;
            this.lblRunDuration.Location = new System.Drawing.Point(3, 9);
            this.lblRunDuration.Name = "lblRunDuration";
            this.lblRunDuration.Size = new System.Drawing.Size(50, 13);
            this.lblRunDuration.TabIndex = 4;
            this.lblRunDuration.Text = "Duration:";
            // 
            // lblRunMaximum
            // 
            this.lblRunMaximum.AutoSize = true;
            this.lblRunMaximum.Location = new System.Drawing.Point(3, 34);
            this.lblRunMaximum.Name = "lblRunMaximum";
            this.lblRunMaximum.Size = new System.Drawing.Size(54, 13);
            this.lblRunMaximum.TabIndex = 4;
            this.lblRunMaximum.Text = "Maximum:";
            // 
            // cbRunDurationUnit
            // 
            this.cbRunDurationUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRunDurationUnit.FormattingEnabled = true;
            this.cbRunDurationUnit.Location = new System.Drawing.Point(159, 7);
            this.cbRunDurationUnit.Name = "cbRunDurationUnit";
            this.cbRunDurationUnit.Size = new System.Drawing.Size(103, 21);
            this.cbRunDurationUnit.TabIndex = 7;
            // 
            // numRunDuration
            // 
            this.numRunDuration.DecimalPlaces = 2;
            this.numRunDuration.Location = new System.Drawing.Point(85, 7);
            this.numRunDuration.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numRunDuration.Name = "numRunDuration";
            this.numRunDuration.Size = new System.Drawing.Size(68, 20);
            this.numRunDuration.TabIndex = 6;
            this.numRunDuration.ThousandsSeparator = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Limit Behavior:";
            // 
            // rbFixed
            // 
            this.rbFixed.AutoSize = true;
            this.rbFixed.Location = new System.Drawing.Point(85, 4);
            this.rbFixed.Name = "rbFixed";
            this.rbFixed.Size = new System.Drawing.Size(50, 17);
            this.rbFixed.TabIndex = 1;
            this.rbFixed.TabStop = true;
            this.rbFixed.Text = "Fixed";
            this.rbFixed.UseVisualStyleBackColor = true;
            this.rbFixed.CheckedChanged += new System.EventHandler(this.rbFixed_CheckedChanged);
            // 
            // rbRun
            // 
            this.rbRun.AutoSize = true;
            this.rbRun.Location = new System.Drawing.Point(142, 4);
            this.rbRun.Name = "rbRun";
            this.rbRun.Size = new System.Drawing.Size(164, 17);
            this.rbRun.TabIndex = 2;
            this.rbRun.TabStop = true;
            this.rbRun.Text = "Track current time (run mode)";
            this.rbRun.UseVisualStyleBackColor = true;
            this.rbRun.CheckedChanged += new System.EventHandler(this.rbRun_CheckedChanged);
            // 
            // ccAxisScaleDateTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbRun);
            this.Controls.Add(this.rbFixed);
            this.Controls.Add(this.scLimitControls);
            this.Controls.Add(this.cbMinorUnit);
            this.Controls.Add(this.cbMajorUnit);
            this.Controls.Add(this.numMinorTick);
            this.Controls.Add(this.numMajorTick);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkAutoMinorTick);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkAutoMajorTick);
            this.MinimumSize = new System.Drawing.Size(315, 55);
            this.Name = "ccAxisScaleDateTime";
            this.Size = new System.Drawing.Size(484, 133);
            ((System.ComponentModel.ISupportInitialize)(this.numMajorTick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinorTick)).EndInit();
            this.scLimitControls.Panel1.ResumeLayout(false);
            this.scLimitControls.Panel1.PerformLayout();
            this.scLimitControls.Panel2.ResumeLayout(false);
            this.scLimitControls.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scLimitControls)).EndInit();
            this.scLimitControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRunDuration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkAutoMajorTick;
        private System.Windows.Forms.CheckBox chkAutoMin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkAutoMinorTick;
        private System.Windows.Forms.Label lblLimitMaximum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkAutoMax;
        private System.Windows.Forms.Label lblLimitMinimum;
        private System.Windows.Forms.DateTimePicker dtMax;
        private System.Windows.Forms.DateTimePicker dtMin;
        private System.Windows.Forms.NumericUpDown numMajorTick;
        private System.Windows.Forms.NumericUpDown numMinorTick;
        private System.Windows.Forms.ComboBox cbMajorUnit;
        private System.Windows.Forms.ComboBox cbMinorUnit;
        private SplitContainer scLimitControls;
        private System.Windows.Forms.Label label1;
        private RadioButton rbFixed;
        private RadioButton rbRun;
        private System.Windows.Forms.Label lblRunCurrentTime;
        private System.Windows.Forms.Label lblRunDuration;
        private System.Windows.Forms.Label lblRunMaximum;
        private ComboBox cbRunDurationUnit;
        private NumericUpDown numRunDuration;
    }

    internal class DateUnitItem
    {
        public const int DaysInYear = 365;
        public const int DaysInMonth = 30;

        private readonly ZedGraph.DateUnit m_Value;
        private readonly string m_strLabel;

        public DateUnitItem(ZedGraph.DateUnit Value, string strLabel)
        {
            m_Value = Value;
            m_strLabel = strLabel;
        }

        public ZedGraph.DateUnit Value
        {
            get { return m_Value; }
        }

        public string Label
        {
            get { return m_strLabel; }
        }

        public TimeSpan ToTimeSpan(double dValue)
        {
            switch (Value)
            {
                case DateUnit.Year:
                    return TimeSpan.FromDays(dValue * DaysInYear);

                case DateUnit.Month:
                    return TimeSpan.FromDays(dValue * DaysInMonth);

                case DateUnit.Day:
                    return TimeSpan.FromDays(dValue);

                case DateUnit.Hour:
                    return TimeSpan.FromHours(dValue);

                case DateUnit.Minute:
                    return TimeSpan.FromMinutes(dValue);

                case DateUnit.Second:
                    return TimeSpan.FromSeconds(dValue);

                case DateUnit.Millisecond:
                    return TimeSpan.FromMilliseconds(dValue);

                default:
                    throw new InvalidOperationException(string.Format("Can't convert to {0}.", Value));
            }
        }

        public override string ToString()
        {
            return m_strLabel;
        }
    }
}
