/*
 * A control for entering an interval as minutes, hours and days in three spinners. Schedule packs
 * the spinners into a TimeSpan and unpacks a TimeSpan into them. Each spinner change raises
 * ScheduleChanged with the three current values. Hours are limited to 0–23 and minutes to 0–59,
 * while days keep the NumericUpDown default of 0–100.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.Controls {

	using static System.Math;

	public class ccSchedule : UserControl {
		private IContainer components;

		private Label lblDays;
		private Label lblHours;
		private Label lblMinutes;
		private NumericUpDown numDays;
		private NumericUpDown numHours;
		private NumericUpDown numMinutes;

		public ccSchedule () {
			this.InitializeComponent ();
		}

		public TimeSpan Schedule {
			get {
				// For example, 2 days, 3 hours and 15 minutes gives 2.03:15:00; seconds are always
				// zero.
				return new TimeSpan ((int)numDays.Value, (int)numHours.Value, (int)numMinutes.Value, 0);
			}

			// Only the Days, Hours and Minutes parts are copied. A value outside a spinner's
			// range, such as 150 days or any negative span, throws ArgumentOutOfRangeException.
			// Each assignment that changes a spinner raises ScheduleChanged separately, so
			// subscribers can see intermediate combinations.
			set {
				numMinutes.Value = value.Minutes;
				numHours.Value = value.Hours;
				numDays.Value = value.Days;
			}
		}

		public event EventHandler<ScheduleEventArgs> ScheduleChanged;

		private void RaiseScheduleChanged () {
			if (ScheduleChanged != null) {
				// The values are read straight from the spinners at the moment each one changes.
				ScheduleChanged (this, new ScheduleEventArgs ((int)numDays.Value, (int)numHours.Value, (int)numMinutes.Value));
			}
		}

		/// <summary>
		/// Handles numMinutes.ValueChanged.
		/// </summary>
		private void mnuMinutes_ValueChanged (object sender, EventArgs e) {
			RaiseScheduleChanged ();
		}

		private void numHours_ValueChanged (object sender, EventArgs e) {
			RaiseScheduleChanged ();
		}

		private void numDays_ValueChanged (object sender, EventArgs e) {
			RaiseScheduleChanged ();
		}

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		// ReSharper disable once InconsistentNaming
		private void InitializeComponent () {
			lblDays = new Label();
			lblHours = new Label();
			lblMinutes = new Label();
			numDays = new NumericUpDown();
			numHours = new NumericUpDown();
			numMinutes = new NumericUpDown();
			((ISupportInitialize)(numDays)).BeginInit();
			((ISupportInitialize)(numHours)).BeginInit();
			((ISupportInitialize)(numMinutes)).BeginInit();
			SuspendLayout();
			lblDays.AutoSize = true;
			lblDays.Location = new System.Drawing.Point(274, 5);
			lblDays.Name = "lblDays";
			lblDays.Size = new System.Drawing.Size(29, 13);
			lblDays.TabIndex = 6;
			lblDays.Text = "days";
			lblHours.AutoSize = true;
			lblHours.Location = new System.Drawing.Point(170, 5);
			lblHours.Name = "lblHours";
			lblHours.Size = new System.Drawing.Size(33, 13);
			lblHours.TabIndex = 7;
			lblHours.Text = "hours";
			lblMinutes.AutoSize = true;
			lblMinutes.Location = new System.Drawing.Point(60, 5);
			lblMinutes.Name = "lblMinutes";
			lblMinutes.Size = new System.Drawing.Size(43, 13);
			lblMinutes.TabIndex = 8;
			lblMinutes.Text = "minutes";
			numDays.Location = new System.Drawing.Point(217, 3);
			numDays.Name = "numDays";
			numDays.Size = new System.Drawing.Size(51, 20);
			numDays.TabIndex = 3;
			numDays.TextAlign = HorizontalAlignment.Right;
			numDays.ValueChanged += numDays_ValueChanged;
			numHours.Location = new System.Drawing.Point(113, 3);
			// decimal(int[]) takes the low, middle and high bits plus flags, so {23,0,0,0} is 23.
			numHours.Maximum = new decimal(new[] {
            23,
            0,
            0,
            0});
			numHours.Name = "numHours";
			numHours.Size = new System.Drawing.Size(51, 20);
			numHours.TabIndex = 4;
			numHours.TextAlign = HorizontalAlignment.Right;
			// The initial value of 1 hour is set before ValueChanged is hooked, so construction
			// raises no event.
			numHours.Value = new decimal(new[] {
            1,
            0,
            0,
            0});
			numHours.ValueChanged += numHours_ValueChanged;
			numMinutes.Location = new System.Drawing.Point(3, 3);
			numMinutes.Maximum = new decimal(new[] {
            59,
            0,
            0,
            0});
			numMinutes.Name = "numMinutes";
			numMinutes.Size = new System.Drawing.Size(51, 20);
			numMinutes.TabIndex = 5;
			numMinutes.TextAlign = HorizontalAlignment.Right;
			numMinutes.ValueChanged += mnuMinutes_ValueChanged;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(lblDays);
			Controls.Add(lblHours);
			Controls.Add(lblMinutes);
			Controls.Add(numDays);
			Controls.Add(numHours);
			Controls.Add(numMinutes);
			Name = "ccSchedule";
			Size = new System.Drawing.Size(309, 27);
			((ISupportInitialize)(numDays)).EndInit();
			((ISupportInitialize)(numHours)).EndInit();
			((ISupportInitialize)(numMinutes)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
