/*
 * Two WinForms user controls each show a policy data object as a set of check boxes. Each
 * constructor builds the designer layout, keeps the given data object, and binds every box's
 * Checked property to a named property on that object. Data binding then carries values both ways:
 * the object's current values fill the boxes, and toggling a box writes back into the object.
 */
using System;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers.Policies
{
  public class ccFileStreamPolicyEditor : UserControl
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox gbPolicyData;
    private System.Windows.Forms.CheckBox chkTimeStamp;
    private FileStreamPolicyData m_PolicyData;
    private System.Windows.Forms.CheckBox chkChangePath;

    public ccFileStreamPolicyEditor(FileStreamPolicyData PolicyData)
    {
      InitializeComponent();
      if (PolicyData == null)
      {
        throw new ArgumentNullException("PolicyData");
      }
      m_PolicyData = PolicyData;
      // The bound property names are plain strings, so renaming a property on the data object
      // breaks the binding at run time rather than at compile time.
      chkChangePath.DataBindings.Add("Checked", m_PolicyData, "AllowPathChange");
      chkTimeStamp.DataBindings.Add("Checked", m_PolicyData, "AllowTimeStampEdit");
    }

    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only on an explicit dispose, not from the finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout stays suspended while the children are created and placed, then resumes once.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbPolicyData = new System.Windows.Forms.GroupBox();
      this.chkTimeStamp = new System.Windows.Forms.CheckBox();
      this.chkChangePath = new System.Windows.Forms.CheckBox();
      this.gbPolicyData.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbPolicyData
      // 
      this.gbPolicyData.Controls.Add(this.chkTimeStamp);
      this.gbPolicyData.Controls.Add(this.chkChangePath);
      this.gbPolicyData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbPolicyData.Location = new System.Drawing.Point(0, 0);
      this.gbPolicyData.Name = "gbPolicyData";
      this.gbPolicyData.Size = new System.Drawing.Size(230, 100);
      this.gbPolicyData.TabIndex = 2;
      this.gbPolicyData.TabStop = false;
      this.gbPolicyData.Text = "File Stream";
      // 
      // chkTimeStamp
      // 
      this.chkTimeStamp.AutoSize = true;
      this.chkTimeStamp.Location = new System.Drawing.Point(21, 54);
      this.chkTimeStamp.Name = "chkTimeStamp";
      this.chkTimeStamp.Size = new System.Drawing.Size(177, 17);
      this.chkTimeStamp.TabIndex = 0;
      this.chkTimeStamp.Text = "Allow enable/disable time-stamp";
      this.chkTimeStamp.UseVisualStyleBackColor = true;
      // 
      // chkChangePath
      // 
      this.chkChangePath.AutoSize = true;
      this.chkChangePath.Location = new System.Drawing.Point(21, 31);
      this.chkChangePath.Name = "chkChangePath";
      this.chkChangePath.Size = new System.Drawing.Size(165, 17);
      this.chkChangePath.TabIndex = 0;
      this.chkChangePath.Text = "Allow user to change file path";
      this.chkChangePath.UseVisualStyleBackColor = true;
      // 
      // ccFileStreamPolicyEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbPolicyData);
      this.Name = "ccFileStreamPolicyEditor";
      this.Size = new System.Drawing.Size(230, 100);
      this.gbPolicyData.ResumeLayout(false);
      this.gbPolicyData.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

  }

  public class ccSourceManagerPolicyEditor : UserControl
  {

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkDeleteSources;
    private System.Windows.Forms.CheckBox chkNewSources;
    private System.Windows.Forms.CheckBox chkAdvanced;
    private System.Windows.Forms.CheckBox chkAutoConnect;
    private System.Windows.Forms.CheckBox chkBaudRate;
    private System.Windows.Forms.CheckBox chkSourceNameEdit;
    private System.Windows.Forms.CheckBox chkAllowReset;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.CheckBox chkUDPPortChange;
    private System.Windows.Forms.GroupBox groupBox2;
    private SourceManagerPolicyData m_PolicyData;

    public ccSourceManagerPolicyEditor(SourceManagerPolicyData PolicyData)
    {
      if (PolicyData == null)
      {
        throw new ArgumentNullException("PolicyData");
      }
      // The check boxes must exist before the bindings below can attach to them.
      InitializeComponent();
      m_PolicyData = PolicyData;
      // These four options are placed in the RS232 group.
      chkAutoConnect.DataBindings.Add("Checked", m_PolicyData, "AllowEditAutoConnect");
      chkAdvanced.DataBindings.Add("Checked", m_PolicyData, "AllowEditAdvanced");
      chkNewSources.DataBindings.Add("Checked", m_PolicyData, "AllowNewSource");
      chkDeleteSources.DataBindings.Add("Checked", m_PolicyData, "AllowDelete");
      chkBaudRate.DataBindings.Add("Checked", m_PolicyData, "AllowEditBaud");
      chkSourceNameEdit.DataBindings.Add("Checked", m_PolicyData, "AllowEditName");
      chkAllowReset.DataBindings.Add("Checked", m_PolicyData, "AllowReset");
      // This is the only option in the UDP group.
      chkUDPPortChange.DataBindings.Add("Checked", m_PolicyData, "AllowUDPPortChange");
    }

    #region Component Designer generated code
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
    /// Nested groups are added to the outer group before their own children are filled.
    /// </summary>
    private void InitializeComponent() {
            groupBox1 = new System.Windows.Forms.GroupBox();
            chkSourceNameEdit = new System.Windows.Forms.CheckBox();
            chkDeleteSources = new System.Windows.Forms.CheckBox();
            chkNewSources = new System.Windows.Forms.CheckBox();
            chkAdvanced = new System.Windows.Forms.CheckBox();
            chkAutoConnect = new System.Windows.Forms.CheckBox();
            chkBaudRate = new System.Windows.Forms.CheckBox();
            chkAllowReset = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            chkUDPPortChange = new System.Windows.Forms.CheckBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(chkSourceNameEdit);
            groupBox1.Controls.Add(chkDeleteSources);
            groupBox1.Controls.Add(chkNewSources);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(437, 174);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Source Manager";
            // 
            // chkSourceNameEdit
            // 
            chkSourceNameEdit.AutoSize = true;
            chkSourceNameEdit.Location = new System.Drawing.Point(269, 19);
            chkSourceNameEdit.Name = "chkSourceNameEdit";
            chkSourceNameEdit.Size = new System.Drawing.Size(149, 17);
            chkSourceNameEdit.TabIndex = 3;
            chkSourceNameEdit.Text = "Allow source name editing";
            chkSourceNameEdit.UseVisualStyleBackColor = true;
            // 
            // chkDeleteSources
            // 
            chkDeleteSources.AutoSize = true;
            chkDeleteSources.Location = new System.Drawing.Point(140, 19);
            chkDeleteSources.Name = "chkDeleteSources";
            chkDeleteSources.Size = new System.Drawing.Size(123, 17);
            chkDeleteSources.TabIndex = 3;
            chkDeleteSources.Text = "Allow delete sources";
            chkDeleteSources.UseVisualStyleBackColor = true;
            // 
            // chkNewSources
            // 
            chkNewSources.AutoSize = true;
            chkNewSources.Location = new System.Drawing.Point(20, 19);
            chkNewSources.Name = "chkNewSources";
            chkNewSources.Size = new System.Drawing.Size(114, 17);
            chkNewSources.TabIndex = 2;
            chkNewSources.Text = "Allow new sources";
            chkNewSources.UseVisualStyleBackColor = true;
            // 
            // chkAdvanced
            // 
            chkAdvanced.AutoSize = true;
            chkAdvanced.Location = new System.Drawing.Point(14, 65);
            chkAdvanced.Name = "chkAdvanced";
            chkAdvanced.Size = new System.Drawing.Size(146, 17);
            chkAdvanced.TabIndex = 1;
            chkAdvanced.Text = "Allow advanced changes";
            chkAdvanced.UseVisualStyleBackColor = true;
            // 
            // chkAutoConnect
            // 
            chkAutoConnect.AutoSize = true;
            chkAutoConnect.Location = new System.Drawing.Point(14, 42);
            chkAutoConnect.Name = "chkAutoConnect";
            chkAutoConnect.Size = new System.Drawing.Size(161, 17);
            chkAutoConnect.TabIndex = 0;
            chkAutoConnect.Text = "Allow auto-connect changes";
            chkAutoConnect.UseVisualStyleBackColor = true;
            // 
            // chkBaudRate
            // 
            chkBaudRate.AutoSize = true;
            chkBaudRate.Location = new System.Drawing.Point(14, 19);
            chkBaudRate.Name = "chkBaudRate";
            chkBaudRate.Size = new System.Drawing.Size(143, 17);
            chkBaudRate.TabIndex = 0;
            chkBaudRate.Text = "Allow baud rate changes";
            chkBaudRate.UseVisualStyleBackColor = true;
            // 
            // chkAllowReset
            // 
            chkAllowReset.AutoSize = true;
            chkAllowReset.Location = new System.Drawing.Point(14, 88);
            chkAllowReset.Name = "chkAllowReset";
            chkAllowReset.Size = new System.Drawing.Size(77, 17);
            chkAllowReset.TabIndex = 1;
            chkAllowReset.Text = "Allow reset";
            chkAllowReset.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chkBaudRate);
            groupBox2.Controls.Add(chkAutoConnect);
            groupBox2.Controls.Add(chkAdvanced);
            groupBox2.Controls.Add(chkAllowReset);
            groupBox2.Location = new System.Drawing.Point(6, 42);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(200, 116);
            groupBox2.TabIndex = 4;
            groupBox2.TabStop = false;
            groupBox2.Text = "RS232";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(chkUDPPortChange);
            groupBox3.Location = new System.Drawing.Point(212, 42);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(206, 116);
            groupBox3.TabIndex = 5;
            groupBox3.TabStop = false;
            groupBox3.Text = "UDP";
            // 
            // chkUDPPortChange
            // 
            chkUDPPortChange.AutoSize = true;
            chkUDPPortChange.Location = new System.Drawing.Point(22, 14);
            chkUDPPortChange.Name = "chkUDPPortChange";
            chkUDPPortChange.Size = new System.Drawing.Size(149, 17);
            chkUDPPortChange.TabIndex = 0;
            chkUDPPortChange.Text = "Allow port number change";
            chkUDPPortChange.UseVisualStyleBackColor = true;
            // 
            // ccSourceManagerPolicyEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "ccSourceManagerPolicyEditor";
            Size = new System.Drawing.Size(437, 174);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }

}
