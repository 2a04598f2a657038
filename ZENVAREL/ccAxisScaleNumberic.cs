/*
 * The control edits one numeric axis scale: minimum, maximum, major and minor tick spacing, each
 * with an Auto checkbox, plus a log-scale flag. Every text or checkbox change goes through
 * UpdateControls, which sets read-only state, refreshes the error markers and raises
 * ControlUpdated. InitializeFrom loads the controls from a ZedGraph.Scale, and ApplyTo validates
 * with CheckEntries before writing back to an axis. The numbers live only in the text boxes; the
 * numeric properties parse them on each read.
 */
using System;
using System.Windows.Forms;

namespace ZENVAREL
{
    public partial class ccAxisScaleNumberic : UserControl
    {

        public ccAxisScaleNumberic()
        {
            InitializeComponent();
            // Runs once at construction so the read-only states and error markers match the
            // initial checkbox states before any handler can be subscribed.
            UpdateControls();
        }

        /// <summary>
        /// Raised at the end of UpdateControls after each edit or property set, so listeners can
        /// re-read the values or ValidScale.
        /// </summary>
        public event EventHandler ControlUpdated;
        /// <summary>
        /// Setting this changes the checkbox, which raises CheckedChanged only if the value differs
        /// and so runs UpdateControls.
        /// </summary>
        public bool MinAuto 
        {
            get
            {
                return chkAutoMin.Checked;
            }
            set
            {
                chkAutoMin.Checked = value;
            }
        }
        public bool MaxAuto
        {
            get
            {
                return chkAutoMax.Checked;
            }
            set
            {
                chkAutoMax.Checked = value;
            }
        }
        public bool MajorTickAuto
        {
            get
            {
                return chkAutoMajorTick.Checked;
            }
            set
            {
                chkAutoMajorTick.Checked = value;
            }
        }
        public bool MinorTickAuto
        {
            get
            {
                return chkAutoMinorTick.Checked;
            }
            set
            {
                chkAutoMinorTick.Checked = value;
            }
        }
        /// <summary>
        /// Reads return NaN when the text doesn't parse, such as empty text or "abc". Writes
        /// replace the text, which raises TextChanged and runs UpdateControls.
        /// </summary>
        public double Min 
        {
            get
            {
                return ExtractDouble(txtMin);
            }
            set
            {
                SetValue(txtMin, value);
            }
        }
        public double Max
        {
            get
            {
                return ExtractDouble(txtMax);
            }
            set
            {
                SetValue(txtMax, value);
            }
        }
        public double MajorTick
        {
            get
            {
                return ExtractDouble(txtMajorTick);
            }
            set
            {
                SetValue(txtMajorTick, value);
            }
        }
        public double MinorTick
        {
            get
            {
                return ExtractDouble(txtMinorTick);
            }
            set
            {
                SetValue(txtMinorTick, value);
            }
        }
        public bool IsLog
        {
            get
            {
                return chkLogScale.Checked;
            }
            set
            {
                chkLogScale.Checked = value;
            }
        }

        /// <summary>
        /// All four checks are stored in separate locals instead of being chained with &amp;&amp;,
        /// so every field's marker is refreshed even after an earlier one fails. With an invalid
        /// minimum, the maximum and tick markers still update.
        /// </summary>
        public bool ValidScale
        {
            get
            {
                bool o = UpdateLimitErrorIndicator(chkAutoMin, txtMin);
                bool c = UpdateLimitErrorIndicator(chkAutoMax, txtMax);
                bool e = UpdateTickErrorIndicator(chkAutoMajorTick, txtMajorTick);
                bool g = UpdateTickErrorIndicator(chkAutoMinorTick, txtMinorTick);
                return o && c && e && g;
            }
        }
        /// <summary>
        /// Formats with the current culture, the same culture TryParse uses in ExtractDouble, so a
        /// value set here parses back.
        /// </summary>
        private void SetValue(TextBox txtControl, double value)
        {
            txtControl.Text = value.ToString();
        }

        private double ExtractDouble(TextBox txtControl)
        {
            double d;
            if (double.TryParse(txtControl.Text, out d))
            {
                return d;
            }
            return double.NaN;
        }

        /// <summary>
        /// A limit passes if Auto is checked, or if its text parses and, under a log scale, is
        /// above 0. With Log checked, "-1" fails with the log message; with Log unchecked it
        /// passes. True is returned only on the paths that clear the marker.
        /// </summary>
        private bool UpdateLimitErrorIndicator(CheckBox chkAuto, TextBox txtValue)
        {
            if (chkAuto.Checked)
            {
                epScale.SetError(txtValue, null);
                return true;
            }
            double d;
            if (double.TryParse(txtValue.Text, out d))
            {
                if (this.chkLogScale.Checked && d <= 0)
                {
                    epScale.SetError(txtValue, "Enter a value greater than 0 for a log scale");
                }
                else
                {
                    epScale.SetError(txtValue, null);
                    return true;
                }
            }
            else
            {
                epScale.SetError(txtValue, "Enter a numeric value such as 12.3 or 1e4");
            }
            return false;
        }

        /// <summary>
        /// Tick spacing must be above 0 whether or not the scale is logarithmic, so "0" or "-2"
        /// fails.
        /// </summary>
        private bool UpdateTickErrorIndicator(CheckBox chkAuto, TextBox txtValue)
        {
            if (chkAuto.Checked)
            {
                epScale.SetError(txtValue, null);
                return true;
            }
            double d;
            if (double.TryParse(txtValue.Text, out d))
            {
                if (d <= 0)
                {
                    epScale.SetError(txtValue, "Enter a value greater than 0 for tick spacing");
                }
                else
                {
                    epScale.SetError(txtValue, null);
                    return true;
                }
            }
            else
            {
                epScale.SetError(txtValue, "Enter a numeric value such as 12.3 or 1e2");
            }
            return false;
        }



        /// <summary>
        /// Auto fields become read-only rather than disabled, so their text stays visible. The
        /// check results are discarded here; the markers are the only effect.
        /// </summary>
        private void UpdateControls()
        {
            txtMin.ReadOnly = this.chkAutoMin.Checked;
            txtMax.ReadOnly = this.chkAutoMax.Checked;
            txtMajorTick.ReadOnly = this.chkAutoMajorTick.Checked;
            txtMinorTick.ReadOnly = this.chkAutoMinorTick.Checked;
 
            UpdateLimitErrorIndicator(chkAutoMin, txtMin);
            UpdateLimitErrorIndicator(chkAutoMax, txtMax);
            UpdateTickErrorIndicator(chkAutoMajorTick, txtMajorTick);
            UpdateTickErrorIndicator(chkAutoMinorTick, txtMinorTick);
     
            EventHelper.Dispatch(this.ControlUpdated, this);
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }


        private void txt_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Auto flags are set before the values, and IsLog last. Each setter that changes something
        /// runs UpdateControls, so listeners may see several intermediate ControlUpdated events.
        /// Until IsLog is set, the limit markers use the previous log state.
        /// </summary>
        internal void InitializeFrom(ZedGraph.Scale Source)
        {
            this.MinAuto = Source.MinAuto;
            this.MaxAuto = Source.MaxAuto;
            this.MajorTickAuto = Source.MajorStepAuto;
            this.MinorTickAuto = Source.MinorStepAuto;
            this.Min = Source.Min;
            this.Max = Source.Max;
            this.MajorTick = Source.MajorStep;
            this.MinorTick = Source.MinorStep;
            this.IsLog = Source.Type == ZedGraph.AxisType.Log;
        }
      
        /// <summary>
        /// CheckEntries throws FormatException before anything is written, so an invalid entry
        /// leaves the axis unchanged. A value is copied only when its Auto flag is off, so an auto
        /// field keeps the axis's existing number.
        /// </summary>
        internal void ApplyTo(ZedGraph.Axis Destination, string strAxisName)
        {
            this.CheckEntries(strAxisName);
            ZedGraph.AxisType t = this.IsLog ? ZedGraph.AxisType.Log : ZedGraph.AxisType.Linear;
            if (t != Destination.Type) Destination.Type = t;
            Destination.Scale.MinAuto = this.MinAuto;          
            if (!this.MinAuto)
            {
                Destination.Scale.Min = this.Min;
            }           
            Destination.Scale.MaxAuto = this.MaxAuto;           
            if (!this.MaxAuto)
            {
                Destination.Scale.Max = this.Max;
            }
            Destination.Scale.MajorStepAuto = this.MajorTickAuto;
            if (!this.MajorTickAuto)
            {
                Destination.Scale.MajorStep = this.MajorTick;
            }
            Destination.Scale.MinorStepAuto = this.MinorTickAuto;
            if (!MinorTickAuto)
            {
                Destination.Scale.MinorStep = this.MinorTick;
            }
        }
        /// <summary>
        /// Applies the same rules as the error markers but throws on the first failure, checking
        /// minimum, maximum, major then minor. Each message comes from resources formatted with the
        /// axis name. The explicit NaN tests are needed because NaN &lt;= 0 is false.
        /// </summary>
        public void CheckEntries(string strAxisName)
        {
            double d;
            bool bLog = this.IsLog;
            d = this.Min;
            if (!MinAuto && (double.IsNaN(d) || bLog && d <= 0))
            {                         
                throw new FormatException(string.Format(bLog ? Visualizers.Properties.Resources.InvalidMinForLog : Visualizers.Properties.Resources.InvalidMin, strAxisName));
            }
            d = this.Max;
            if (!MaxAuto && (double.IsNaN(d) || bLog && d <= 0))
            {
                throw new FormatException(string.Format(bLog ? Visualizers.Properties.Resources.InvalidMaxForLog : Visualizers.Properties.Resources.InvalidMax, strAxisName));
            }
            if (!this.MajorTickAuto && (double.IsNaN(this.MajorTick) || this.MajorTick <= 0))
            {
                throw new FormatException(string.Format(Visualizers.Properties.Resources.InvalidMajorTick, strAxisName));
            }
            if (!this.MinorTickAuto && (double.IsNaN(this.MinorTick) || this.MinorTick <= 0))
            {
                throw new FormatException(string.Format(Visualizers.Properties.Resources.InvalidMinorTick, strAxisName));
            }
        }
    }
}
