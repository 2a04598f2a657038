/*
 * A user control that edits a ReportingSettings object in place. The constructor fills the format
 * combo, adds file-name patterns from ParameterizedPath groups, and then copies the settings into
 * the controls. After that, each control's change handler writes its value straight back to the
 * same object, so there is no separate save step. Loading values in Apply can raise those
 * handlers, which write the loaded values back. The Format property converts between the combo
 * selection and an ImageFormat.
 */
#region USING
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using ZENVAREL.Controls.Properties;
using ZENVAREL.Reporting;
using ZENVAREL.Storage;
using System.Windows.Forms;
#endregion


namespace ZENVAREL.Visualizers
{
  public class ccReportSettings : UserControl
  {
    public ccReportSettings(ReportingSettings s)
    {
      InitializeComponent();

      // A null argument is rejected here because every change handler writes to m_Settings without
      // checking it.
      m_Settings = s ?? throw new ArgumentNullException("s");

      // The order of these calls is the order shown in the list. The Format setter later searches
      // these entries, so a settings format not added here makes Apply throw.
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_PNG, ImageFormat.Png));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_EMF, ImageFormat.Emf));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_WMF, ImageFormat.Wmf));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_TIFF, ImageFormat.Tiff));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_GIF, ImageFormat.Gif));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_BMP, ImageFormat.Bmp));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_JPG, ImageFormat.Jpeg));
      // The CSV and tab entries reuse ImageFormatDescription by passing FileNameTemplateProcessor
      // values as the ImageFormat.
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_CSV, FileNameTemplateProcessor.Csv));
      cbFormat.Items.Add(new ImageFormatDescription(Resources.FMT_TAB, FileNameTemplateProcessor.TabSeparated));

      // Must be last because it may fire events that rely on the presence of the cb
      InitializePatterns();
      Apply(m_Settings);
    }

    /// <summary>
    /// Adds patterns group by group in the order GetPatterns(true) returns them. A separator goes
    /// between consecutive groups only, so three groups give two separators.
    /// </summary>
    private void InitializePatterns()
    {
      IList<PatternGroup> col = ParameterizedPath.GetPatterns(true);

      bool blnFirst = true;

      foreach (PatternGroup gp in col)
      {
        // Add separator except first
        if (!blnFirst)
        {
          ccFilePattern.AddPatternSeparator();
        }
        blnFirst = false;


        foreach (PatternDescriptor pd in gp.Patterns)
        {
          ccFilePattern.AddPattern(pd.Description, pd.Pattern);
        }
      }
    }

    private void Apply(ReportingSettings settings)
    {
      chkAsShown.Checked = settings.UseScreenSize;
      // Setting Checked raises CheckedChanged only when the value actually changes. chkAsShown
      // starts checked from the designer, so without this call a true UseScreenSize would leave
      // the size controls enabled.
      chkAsShown_CheckedChanged(chkAsShown, EventArgs.Empty);
      // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum and
      // Maximum. The designer sets these to 10 and 8192 for width, height and DPI.
      numWidth.Value = settings.Width;
      numHeight.Value = settings.Height;
      numDPI.Value = (decimal)settings.DPI;
      chkAntiAlias.Checked = settings.AntiAlias;

      // Throws ArgumentOutOfRangeException if settings.Format matches no combo entry.
      Format = settings.Format;
      ccFilePattern.FileNamePattern = settings.FileNamePattern;
    }


    /// <summary>
    /// Gets or sets the selected format
    /// </summary>
    public ImageFormat Format
    {
      get
      {
        // An item must be selected; otherwise the as-cast yields null.
        return (cbFormat.SelectedItem as ImageFormatDescription).Format;
      }
      set
      {
        // Walks the entries in insertion order and selects the first whose Format equals the
        // value.
        foreach (ImageFormatDescription im in cbFormat.Items)
        {
          if (value.Equals(im.Format))
          {
            // Changing the selection raises SelectedIndexChanged, which stores the format in
            // m_Settings.
            cbFormat.SelectedItem = im;
            return;
          }
        }

        // There is no match for this image format.
        throw new ArgumentOutOfRangeException("Unsupport image format");
      }
    }


    #region Consume UI events

    private void chkAsShown_CheckedChanged(object sender, EventArgs e)
    {
      m_Settings.UseScreenSize = chkAsShown.Checked;

      // Disable all the controls in the group except the as-shown control itself
      bool blnNeededEnables = !chkAsShown.Checked;

      foreach (Control c in gbSize.Controls)
      {
        // When "as shown" is checked, every child of gbSize except chkAsShown is disabled,
        // including width, height, DPI, anti-alias and the labels. When it is unchecked, all of
        // them are enabled.
        c.Enabled = blnNeededEnables || (c == chkAsShown);
      }
    }

    private void numWidth_ValueChanged(object sender, EventArgs e)
    {
      m_Settings.Width = (int)numWidth.Value;
    }

    private void numHeight_ValueChanged(object sender, EventArgs e)
    {
      m_Settings.Height = (int)numHeight.Value;
    }

    private void numDPI_ValueChanged(object sender, EventArgs e)
    {
      m_Settings.DPI = (int)numDPI.Value;
    }

    private void chkAntiAlias_CheckedChanged(object sender, EventArgs e)
    {
      m_Settings.AntiAlias = chkAntiAlias.Checked;
    }

    private void ccFilePattern_FileNamePatternChanged(object sender, EventArgs e)
    {
      m_Settings.FileNamePattern = ccFilePattern.FileNamePattern;
    }

    private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
      ImageFormatDescription imf = (ImageFormatDescription)cbFormat.SelectedItem;
      m_Settings.Format = imf.Format;
    }

    #endregion

    /// <summary>
    /// The caller's settings object, edited directly by the handlers rather than copied.
    /// </summary>
    private ReportingSettings m_Settings;


    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The designer layout gives width and height a range of 10 to 8192 in steps of 50 and a
    /// default of 640. DPI defaults to 96, and anti-alias and "as shown" start checked. The event
    /// wiring here connects each control to the handler that updates m_Settings.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbSize = new System.Windows.Forms.GroupBox();
      this.chkAntiAlias = new System.Windows.Forms.CheckBox();
      this.numHeight = new System.Windows.Forms.NumericUpDown();
      this.lblHeight = new System.Windows.Forms.Label();
      this.numDPI = new System.Windows.Forms.NumericUpDown();
      this.lblDPI = new System.Windows.Forms.Label();
      this.numWidth = new System.Windows.Forms.NumericUpDown();
      this.lblWidth = new System.Windows.Forms.Label();
      this.chkAsShown = new System.Windows.Forms.CheckBox();
      this.cbFormat = new System.Windows.Forms.ComboBox();
      this.lblFormat = new System.Windows.Forms.Label();
      this.ccFilePattern = new ZENVAREL.Controls.ccFilePattern();
      this.gbSize.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDPI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
      this.SuspendLayout();
      //
      // gbSize
      //
      this.gbSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gbSize.Controls.Add(this.chkAntiAlias);
      this.gbSize.Controls.Add(this.numHeight);
      this.gbSize.Controls.Add(this.lblHeight);
      this.gbSize.Controls.Add(this.numDPI);
      this.gbSize.Controls.Add(this.lblDPI);
      this.gbSize.Controls.Add(this.numWidth);
      this.gbSize.Controls.Add(this.lblWidth);
      this.gbSize.Controls.Add(this.chkAsShown);
      this.gbSize.Location = new System.Drawing.Point(3, 3);
      this.gbSize.Name = "gbSize";
      this.gbSize.Size = new System.Drawing.Size(258, 101);
      this.gbSize.TabIndex = 0;
      this.gbSize.TabStop = false;
      this.gbSize.Text = "Size";
      //
      // chkAntiAlias
      //
      this.chkAntiAlias.AutoSize = true;
      this.chkAntiAlias.Checked = true;
      this.chkAntiAlias.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAntiAlias.Location = new System.Drawing.Point(125, 69);
      this.chkAntiAlias.Name = "chkAntiAlias";
      this.chkAntiAlias.Size = new System.Drawing.Size(68, 17);
      this.chkAntiAlias.TabIndex = 7;
      this.chkAntiAlias.Text = "Anti-alias";
      this.chkAntiAlias.UseVisualStyleBackColor = true;
      this.chkAntiAlias.CheckedChanged += new System.EventHandler(this.chkAntiAlias_CheckedChanged);
      //
      // numHeight
      //
      this.numHeight.Increment = new decimal(new int[] { 50, 0, 0, 0 });
      this.numHeight.Location = new System.Drawing.Point(166, 42);
      this.numHeight.Maximum = new decimal(new int[] { 8192, 0, 0, 0 });
      this.numHeight.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.numHeight.Name = "numHeight";
      this.numHeight.Size = new System.Drawing.Size(57, 20);
      this.numHeight.TabIndex = 4;
      this.numHeight.ThousandsSeparator = true;
      this.numHeight.Value = new decimal(new int[] { 640, 0, 0, 0 });
      this.numHeight.ValueChanged += new System.EventHandler(this.numHeight_ValueChanged);
      //
      // lblHeight
      //
      this.lblHeight.AutoSize = true;
      this.lblHeight.Location = new System.Drawing.Point(122, 44);
      this.lblHeight.Name = "lblHeight";
      this.lblHeight.Size = new System.Drawing.Size(38, 13);
      this.lblHeight.TabIndex = 3;
      this.lblHeight.Text = "Height";
      //
      // numDPI
      //
      this.numDPI.Increment = new decimal(new int[] { 50, 0, 0, 0 });
      this.numDPI.Location = new System.Drawing.Point(47, 68);
      this.numDPI.Maximum = new decimal(new int[] { 8192, 0, 0, 0 });
      this.numDPI.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.numDPI.Name = "numDPI";
      this.numDPI.Size = new System.Drawing.Size(57, 20);
      this.numDPI.TabIndex = 6;
      this.numDPI.ThousandsSeparator = true;
      this.numDPI.Value = new decimal(new int[] { 96, 0, 0, 0 });
      this.numDPI.ValueChanged += new System.EventHandler(this.numDPI_ValueChanged);
      //
      // lblDPI
      //
      this.lblDPI.AutoSize = true;
      this.lblDPI.Location = new System.Drawing.Point(6, 70);
      this.lblDPI.Name = "lblDPI";
      this.lblDPI.Size = new System.Drawing.Size(25, 13);
      this.lblDPI.TabIndex = 5;
      this.lblDPI.Text = "DPI";
      //
      // numWidth
      //
      this.numWidth.Increment = new decimal(new int[] { 50, 0, 0, 0 });
      this.numWidth.Location = new System.Drawing.Point(47, 42);
      this.numWidth.Maximum = new decimal(new int[] { 8192, 0, 0, 0 });
      this.numWidth.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
      this.numWidth.Name = "numWidth";
      this.numWidth.Size = new System.Drawing.Size(57, 20);
      this.numWidth.TabIndex = 2;
      this.numWidth.ThousandsSeparator = true;
      this.numWidth.Value = new decimal(new int[] { 640, 0, 0, 0 });
      this.numWidth.ValueChanged += new System.EventHandler(this.numWidth_ValueChanged);
      //
      // lblWidth
      //
      this.lblWidth.AutoSize = true;
      this.lblWidth.Location = new System.Drawing.Point(6, 44);
      this.lblWidth.Name = "lblWidth";
      this.lblWidth.Size = new System.Drawing.Size(35, 13);
      this.lblWidth.TabIndex = 1;
      this.lblWidth.Text = "Width";
      //
      // chkAsShown
      //
      this.chkAsShown.AutoSize = true;
      this.chkAsShown.Checked = true;
      this.chkAsShown.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAsShown.Location = new System.Drawing.Point(6, 19);
      this.chkAsShown.Name = "chkAsShown";
      this.chkAsShown.Size = new System.Drawing.Size(122, 17);
      this.chkAsShown.TabIndex = 0;
      this.chkAsShown.Text = "As shown on screen";
      this.chkAsShown.UseVisualStyleBackColor = true;
      this.chkAsShown.CheckedChanged += new System.EventHandler(this.chkAsShown_CheckedChanged);
      //
      // cbFormat
      //
      this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFormat.FormattingEnabled = true;
      this.cbFormat.Location = new System.Drawing.Point(100, 143);
      this.cbFormat.Name = "cbFormat";
      this.cbFormat.Size = new System.Drawing.Size(161, 21);
      this.cbFormat.TabIndex = 0;
      this.cbFormat.SelectedIndexChanged += new System.EventHandler(this.cbFormat_SelectedIndexChanged);
      //
      // lblFormat
      //
      this.lblFormat.AutoSize = true;
      this.lblFormat.Location = new System.Drawing.Point(47, 146);
      this.lblFormat.Name = "lblFormat";
      this.lblFormat.Size = new System.Drawing.Size(42, 13);
      this.lblFormat.TabIndex = 3;
      this.lblFormat.Text = "Format:";
      //
      // ccFilePattern
      //
      this.ccFilePattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ccFilePattern.FileNamePattern = "";
      this.ccFilePattern.Location = new System.Drawing.Point(3, 110);
      this.ccFilePattern.Name = "ccFilePattern";
      this.ccFilePattern.Size = new System.Drawing.Size(258, 27);
      this.ccFilePattern.TabIndex = 2;
      this.ccFilePattern.FileNamePatternChanged += new System.EventHandler(this.ccFilePattern_FileNamePatternChanged);
      //
      // ccReportSettings
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ccFilePattern);
      this.Controls.Add(this.cbFormat);
      this.Controls.Add(this.gbSize);
      this.Controls.Add(this.lblFormat);
      this.Name = "ccReportSettings";
      this.Size = new System.Drawing.Size(270, 178);
      this.gbSize.ResumeLayout(false);
      this.gbSize.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDPI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox gbSize;
    private System.Windows.Forms.CheckBox chkAntiAlias;
    private System.Windows.Forms.NumericUpDown numHeight;
    private System.Windows.Forms.Label lblHeight;
    private System.Windows.Forms.NumericUpDown numDPI;
    private System.Windows.Forms.Label lblDPI;
    private System.Windows.Forms.NumericUpDown numWidth;
    private System.Windows.Forms.Label lblWidth;
    private System.Windows.Forms.CheckBox chkAsShown;
    private System.Windows.Forms.ComboBox cbFormat;
    private System.Windows.Forms.Label lblFormat;
    private ZENVAREL.Controls.ccFilePattern ccFilePattern;
  }
}
