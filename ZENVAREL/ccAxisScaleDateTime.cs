/*
 * Lets the user edit the date-time X axis scale of a plot and writes those settings back to it.
 * InitializeFrom copies the axis limits, tick steps, tick units and auto flags into the child
 * controls, and ApplyTo writes them back to the axis. For a chart, the Fixed or Run radio buttons
 * decide whether the chart tracks the current time, and the run duration is applied through
 * DoTimeZoom instead of through explicit limits. The public properties convert between ZedGraph's
 * double XLDate numbers and the picker and numeric controls, and clamp values to what each control
 * will accept.
 */
using System;
using System.Windows.Forms;
using ZedGraph;

namespace ZENVAREL
{
    public partial class ccAxisScaleDateTime : UserControl
    {
        /// <summary>
        /// The unit combos are filled after InitializeComponent, so the Major, Minor and Run unit
        /// properties can only be read once this constructor has finished.
        /// </summary>
        public ccAxisScaleDateTime()
        {
            InitializeComponent();

            // UpdateControls reads only the Auto check boxes, so it can run before the combos have
            // items.
            UpdateControls();
            InitializeDateUnitCombo(cbMajorUnit);
            InitializeDateUnitCombo(cbMinorUnit);
            InitializeDateUnitCombo(cbRunDurationUnit);

            // Widening the pickers to the full range the control allows also sets the bounds that
            // Clamp(DateTime, DateTimePicker) checks against.
            dtMax.MinDate = DateTimePicker.MinimumDateTime;
            dtMax.MaxDate = DateTimePicker.MaximumDateTime;
            dtMin.MinDate = DateTimePicker.MinimumDateTime;
            dtMin.MaxDate = DateTimePicker.MaximumDateTime;

            // Raises the designer limit of 10000 so SetDuration can store large duration counts,
            // such as a span given in milliseconds.
            numRunDuration.Maximum = decimal.MaxValue;
        }

        /// <summary>
        /// Adds the units from Year down to Millisecond in that order. Each item carries a
        /// ZedGraph.DateUnit and shows its localized label through DateUnitItem.ToString.
        /// </summary>
        private void InitializeDateUnitCombo(ComboBox cbUnit)
        {
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Year, Visualizers.Properties.Resources.DU_Year));
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Month, Visualizers.Properties.Resources.DU_Month));
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Day, Visualizers.Properties.Resources.DU_Day));
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Hour, Visualizers.Properties.Resources.DU_Hour));
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Minute, Visualizers.Properties.Resources.DU_Minute));
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Second, Visualizers.Properties.Resources.DU_Second));
            cbUnit.Items.Add(new DateUnitItem(ZedGraph.DateUnit.Millisecond, Visualizers.Properties.Resources.DU_Millisecond));
            // Selecting the first entry (Year) ensures SelectedItem is never null, so
            // GetSelected's cast works before any unit has been set.
            cbUnit.SelectedIndex = 0;
        }

        /// <summary>
        /// Throws InvalidCastException or NullReferenceException if the combo holds no DateUnitItem
        /// selection.
        /// </summary>
        private ZedGraph.DateUnit GetSelected(ComboBox cbUnit)
        {
            return ((DateUnitItem)cbUnit.SelectedItem).Value;
        }

        /// <summary>
        /// Selects the first item whose unit equals duValue by a linear scan. It throws
        /// ArgumentOutOfRangeException when no item matches, for example a DateUnit outside the
        /// seven added here.
        /// </summary>
        private void SetSelected(ComboBox cbUnit, ZedGraph.DateUnit duValue)
        {
            for (int iIndex = 0; iIndex < cbUnit.Items.Count; ++iIndex)
            {
                if (((DateUnitItem)cbUnit.Items[iIndex]).Value == duValue)
                {
                    cbUnit.SelectedIndex = iIndex;
                    return;
                }
            }

            throw new ArgumentOutOfRangeException("duValue");
        }

        /// <summary>
        /// The four Auto properties map directly to check boxes. Setting one raises CheckedChanged,
        /// which re-runs UpdateControls.
        /// </summary>
        public bool MinAuto
        {
            get { return chkAutoMin.Checked; }
            set { chkAutoMin.Checked = value; }
        }

        public bool MaxAuto
        {
            get { return chkAutoMax.Checked; }
            set { chkAutoMax.Checked = value; }
        }

        public bool MajorTickAuto
        {
            get { return chkAutoMajorTick.Checked; }
            set { chkAutoMajorTick.Checked = value; }
        }

        public bool MinorTickAuto
        {
            get { return chkAutoMinorTick.Checked; }
            set { chkAutoMinorTick.Checked = value; }
        }

        /// <summary>
        /// The getter converts the picker's DateTime to a ZedGraph XLDate double, the number type
        /// the axis Scale uses.
        /// </summary>
        public double Min
        {
            get { return ZedGraph.XDate.DateTimeToXLDate(dtMin.Value); }
            // Converts the XLDate back to a DateTime and clamps it to the picker range, because
            // DateTimePicker throws on values outside MinDate and MaxDate.
            set { dtMin.Value = Clamp(ZedGraph.XDate.XLDateToDateTime(value), dtMin); }
        }

        public double Max
        {
            get { return ZedGraph.XDate.DateTimeToXLDate(dtMax.Value); }
            set { dtMax.Value = Clamp(ZedGraph.XDate.XLDateToDateTime(value), dtMax); }
        }

        /// <summary>
        /// Read as a plain number. The unit that gives it meaning is MajorTickUnit.
        /// </summary>
        public double MajorTick
        {
            get { return (double)numMajorTick.Value; }
            set { numMajorTick.Value = Clamp(value); }
        }

        /// <summary>
        /// Maps doubles that Convert.ToDecimal cannot take onto decimal values. Infinities go to
        /// the decimal extremes, NaN becomes 1, and magnitudes of 2^50 or more are treated as
        /// infinite.
        /// </summary>
        private Decimal Clamp(double value)
        {
            // Controls will crash if set to values they can't handle.  Clamp new values to something reasonable.

            if (double.IsPositiveInfinity(value)) return decimal.MaxValue;
            if (double.IsNegativeInfinity(value)) return decimal.MinValue;
            if (double.IsNaN(value)) return decimal.One;

            // 2^50 is about 1.1e15, well below decimal's limit of about 7.9e28, so any value past
            // this test is within range for Convert.ToDecimal.
            if (value >= Math.Pow(2, 50)) return decimal.MaxValue;
            if (value <= -Math.Pow(2, 50)) return decimal.MinValue;

            return Convert.ToDecimal(value);
        }
        
        /// <summary>
        /// Returns the nearer picker bound when dt falls outside it, for example a DateTime earlier
        /// than MinDate becomes MinDate.
        /// </summary>
        private System.DateTime Clamp(System.DateTime dt, DateTimePicker dtp)
        {
            // Controls will crash if set to values they can't handle.  Clamp new values to something reasonable.
            if (dt < dtp.MinDate) return dtp.MinDate;
            if (dt > dtp.MaxDate) return dtp.MaxDate;
            return dt;
        }

        public ZedGraph.DateUnit MajorTickUnit
        {
            get { return GetSelected(cbMajorUnit); }
            set { SetSelected(cbMajorUnit, value); }
        }

        public double MinorTick
        {
            get { return (double)numMinorTick.Value; }
            set { numMinorTick.Value = Clamp(value); }
        }

        public ZedGraph.DateUnit MinorTickUnit
        {
            get { return GetSelected(cbMinorUnit); }
            set { SetSelected(cbMinorUnit, value); }
        }
        
        private double ExtractDouble(NumericUpDown numDays, DateTimePicker dtTime)
        {
            return ZedGraph.XDate.CalendarDateToXLDate(0, 0, (int)numDays.Value, dtTime.Value.Hour, dtTime.Value.Minute, dtTime.Value.Second);
        }

        private void SetValue(NumericUpDown numDays, DateTimePicker dtTime, double value)
        {
            DateTime dt = ZedGraph.XDate.XLDateToDateTime(value);

            numDays.Value = (int)Math.Floor(value);
            dtTime.Value = dt;
        }

        /// <summary>
        /// Each Auto check box disables the inputs it overrides. A major or minor tick set to Auto
        /// disables both its step and its unit.
        /// </summary>
        private void UpdateControls()
        {
            dtMin.Enabled = !chkAutoMin.Checked;
            dtMax.Enabled = !chkAutoMax.Checked;
            numMajorTick.Enabled = !chkAutoMajorTick.Checked;
            cbMajorUnit.Enabled = !chkAutoMajorTick.Checked;
            numMinorTick.Enabled = !chkAutoMinorTick.Checked;
            cbMinorUnit.Enabled = !chkAutoMinorTick.Checked;
        }

        /// <summary>
        /// All four Auto handlers only refresh the enabled states.
        /// </summary>
        private void chkAutoMin_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void chkAutoMax_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void chkAutoMinorTick_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void chkAutoMajorTick_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// The order matters for charts. Min and Max are read first, and then the same scale limits
        /// give the run duration shown in the Run panel.
        /// </summary>
        internal void InitializeFrom(Visualizers.ccPlotter Plot)
        {
            ZedGraph.Scale xScale = Plot.GraphControl.GraphPane.XAxis.Scale;

            MinAuto = xScale.MinAuto;
            MaxAuto = xScale.MaxAuto;
            MajorTickAuto = xScale.MajorStepAuto;
            MinorTickAuto = xScale.MinorStepAuto;
            Min = xScale.Min;
            Max = xScale.Max;
            MajorTick = xScale.MajorStep;
            MinorTick = xScale.MinorStep;
            MajorTickUnit = xScale.MajorUnit;
            MinorTickUnit = xScale.MinorUnit;

            // Only a ccChart has time tracking, so for other plotters the radio buttons and
            // duration fields keep their current values.
            Visualizers.ccChart Chart = Plot as Visualizers.ccChart;
            if (null != Chart)
            {
                rbRun.Checked = Chart.IsTrackingTime;
                rbFixed.Checked = !Chart.IsTrackingTime;

                // The duration is measured between the converted DateTimes. For example, a span
                // from 1 to 46 of some month gives 45 days.
                TimeSpan tsDuration = ZedGraph.XDate.XLDateToDateTime(xScale.Max) - ZedGraph.XDate.XLDateToDateTime(xScale.Min);
                // Picks the largest unit that holds at least one whole step, using 365-day years
                // and 30-day months. For example, 45 days fails the year test, passes the month
                // test and gives 1.5 Month. 90 minutes is 0.0625 days, so it gives 1.5 Hour.
                if (tsDuration.TotalDays >= DateUnitItem.DaysInYear)
                    SetDuration(tsDuration.TotalDays / DateUnitItem.DaysInYear, DateUnit.Year);
                else if (tsDuration.TotalDays >= DateUnitItem.DaysInMonth)
                    SetDuration(tsDuration.TotalDays / DateUnitItem.DaysInMonth, DateUnit.Month);
                else if (tsDuration.TotalDays >= 1)
                    SetDuration(tsDuration.TotalDays, DateUnit.Day);
                else if (tsDuration.TotalHours >= 1)
                    SetDuration(tsDuration.TotalHours, DateUnit.Hour);
                else if (tsDuration.TotalMinutes >= 1)
                    SetDuration(tsDuration.TotalMinutes, DateUnit.Minute);
                else if (tsDuration.TotalSeconds >= 1)
                    SetDuration(tsDuration.TotalSeconds, DateUnit.Second);
                else
                    SetDuration(tsDuration.TotalMilliseconds, DateUnit.Millisecond);
            }
        }

        /// <summary>
        /// strAxisName is used only for CheckEntries messages. This method always writes to
        /// GraphPane.XAxis.
        /// </summary>
        internal void ApplyTo(Visualizers.ccPlotter Plot, string strAxisName)
        {
            ZedGraph.Axis xAxis = Plot.GraphControl.GraphPane.XAxis;

            // Layout is suspended while several scale properties change, and the finally block
            // resumes it even when CheckEntries or DoTimeZoom throws.
            Plot.GraphControl.SuspendLayout();
            try
            {
                CheckEntries(strAxisName);

                xAxis.Scale.MajorStep = MajorTick;
                xAxis.Scale.MinorStep = MinorTick;
                xAxis.Scale.MajorUnit = MajorTickUnit;
                xAxis.Scale.MinorUnit = MinorTickUnit;
                xAxis.Scale.MajorStepAuto = MajorTickAuto;
                xAxis.Scale.MinorStepAuto = MinorTickAuto;

                // A chart gets its limits from the tracking flag and the zoom duration, so Min,
                // Max and their Auto flags are written only for other plotters.
                Visualizers.ccChart Chart = Plot as Visualizers.ccChart;
                if (null != Chart)
                {
                    Chart.IsTrackingTime = rbRun.Checked;
                    Chart.DoTimeZoom(GetDuration());
                }
                else
                {
                    xAxis.Scale.Min = Min;
                    xAxis.Scale.Max = Max;
                    xAxis.Scale.MinAuto = MinAuto;
                    xAxis.Scale.MaxAuto = MaxAuto;
                }
            }
            finally
            {
                Plot.GraphControl.ResumeLayout();
            }
        }
        
        /// <summary>
        /// The (decimal) cast stores the fraction, which numRunDuration displays to two decimal
        /// places.
        /// </summary>
        private void SetDuration(double dValue, DateUnit Unit)
        {
            numRunDuration.Value = (decimal)dValue;

            bool fFound = false;
            foreach (DateUnitItem Item in cbRunDurationUnit.Items)
            {
                if (Item.Value == Unit)
                {
                    cbRunDurationUnit.SelectedItem = Item;
                    fFound = true;
                    break;
                }
            }

            // The combo is filled by InitializeDateUnitCombo with all seven units chosen by
            // InitializeFrom, so this branch throws only if those lists differ.
            if (false == fFound)
                throw new InvalidOperationException(string.Format("Unit missing: {0}", Unit));
        }

        /// <summary>
        /// Turns the run duration count and its unit into a TimeSpan through
        /// DateUnitItem.ToTimeSpan.
        /// </summary>
        private TimeSpan GetDuration()
        {
            double dDuration = (double)numRunDuration.Value;
            // A zero or negative count is replaced by one unit, so the zoom span is never empty.
            // For example, 0 with Day selected gives one day.
            if (dDuration <= 0)
                dDuration = 1;

            DateUnitItem Item = cbRunDurationUnit.SelectedItem as DateUnitItem;
            if (null == Item)
                throw new InvalidOperationException("Missing unit");

            // ToTimeSpan uses 30-day months and 365-day years, so 2 Month becomes 60 days.
            return Item.ToTimeSpan(dDuration);
        }

        /// <summary>
        /// Runs before ApplyTo writes any scale value, so an exception thrown here leaves the axis
        /// as it was.
        /// </summary>
        public void CheckEntries(string strAxisName)
        {
            if (double.NaN == Min)
                throw new FormatException(string.Format(Visualizers.Properties.Resources.InvalidMin, strAxisName));

            if (double.NaN == Max)
                throw new FormatException(string.Format(Visualizers.Properties.Resources.InvalidMax, strAxisName));

            if (double.NaN == MajorTick)
                throw new FormatException(string.Format(Visualizers.Properties.Resources.InvalidMajorTick, strAxisName));

            if (double.NaN == MinorTick)
                throw new FormatException(string.Format(Visualizers.Properties.Resources.InvalidMinorTick, strAxisName));
        }

        /// <summary>
        /// Both radio handlers run the same code because switching modes raises CheckedChanged on
        /// both buttons. Each handler works from the state of both buttons, so the result does not
        /// depend on which event fires first.
        /// </summary>
        private void rbFixed_CheckedChanged(object sender, EventArgs e)
        {
            scLimitControls.Panel1Collapsed = !rbFixed.Checked;
            scLimitControls.Panel2Collapsed = !rbRun.Checked;
        }

        private void rbRun_CheckedChanged(object sender, EventArgs e)
        {
            scLimitControls.Panel1Collapsed = !rbFixed.Checked;
            scLimitControls.Panel2Collapsed = !rbRun.Checked;
        }
    }
}
