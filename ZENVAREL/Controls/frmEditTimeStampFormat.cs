/*
 * Dialog that lets the user pick a date/time format string, either one of a few standard
 * specifiers from a combo box or a custom pattern typed into a text box, with a context menu that
 * inserts pattern pieces at the caret. Every change to the radio buttons, the combo box or the
 * text box formats the current time into a read-only sample and enables OK only when formatting
 * succeeds. Tabs are shown in the controls as the two characters backslash and t, and
 * SelectedFormat turns them into real tab characters only when it is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
	public partial class frmEditTimeStampFormat : Form
	{
		/// <summary>
		/// The combo items must exist before SelectedFormat is assigned, because the setter
		/// searches them for an exact match. Otherwise every incoming format would land in the
		/// custom text box. The menus are added as date groups, then a separator, then time groups.
		/// </summary>
		public frmEditTimeStampFormat(string strCurrentFormat)
		{
			InitializeComponent();
			SetupStandardFormats();
			CreateCommonMenu();
			CreateDayMenu();
			CreateMonthMenu();
			CreateYearMenu();
			cmsFormats.Items.Add(new ToolStripSeparator());
			CreateHourMenu();
			CreateMinuteMenu();
			CreateSecondMenu();
			CreateMillisecondMenu();

			SelectedFormat = strCurrentFormat;
		}

		private void SetupStandardFormats()
		{
			cbStandardFormat.Items.Add(new StandardTimeFormat("t", "Short time"));
			cbStandardFormat.Items.Add(new StandardTimeFormat("T", "Long time"));
			cbStandardFormat.Items.Add(new StandardTimeFormat("u", "Universal date/time"));
			cbStandardFormat.Items.Add(new StandardTimeFormat("d", "Short date"));
			cbStandardFormat.Items.Add(new StandardTimeFormat("D", "Long date"));

			// InitializeComponent has already wired the handlers, so this selection checks the
			// standard radio button and fills the sample.
			cbStandardFormat.SelectedIndex = 0;
		}

		private ToolStripItem CreateMenuItem(string strDescription, string strFormat)
		{
			// Shows the description followed by the current time formatted with the pattern in
			// parentheses. For example, "hh" at 09:05 gives "01..12 (09)". Tag keeps the bare
			// pattern so the click handler can insert it.
			string strText = string.Format("{0} {1}", strDescription, DateTime.Now.ToString(string.Format("({0})", strFormat)));
			ToolStripMenuItem item = new ToolStripMenuItem()
			{
				Text = strText,
				Tag = strFormat
			};
			item.Click += FormatMenuItem_Click;

			return item;
		}

		#region Menu Stuff
		private void CreateCommonMenu()
		{
			ToolStripMenuItem mnuCommon = new ToolStripMenuItem("Common");
			// The literal holds a backslash followed by t rather than a tab. SelectedFormat
			// converts that pair into a real tab when it is read.
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Time + tab", "hh:mm:ss\\t"));
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Date + tab", "yyyy-MM-dd\\t"));
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Date + tab + time + tab", "yyyy-MM-dd\\thh:mm:ss\\t"));
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Time + colon + tab", "hh:mm:ss:\\t"));
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Date + colon + tab", "yyyy-MM-dd:\\t"));
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Date + tab + time + colon + tab", "yyyy-MM-dd\\thh:mm:ss:\\t"));
			mnuCommon.DropDown.Items.Add(CreateMenuItem("Tab", "\\t"));

			cmsFormats.Items.Add(mnuCommon);
		}

		private void CreateHourMenu()
		{
			ToolStripMenuItem mnuHour = new ToolStripMenuItem("Hour");
			mnuHour.DropDown.Items.Add(CreateMenuItem("1..12", "h"));
			mnuHour.DropDown.Items.Add(CreateMenuItem("01..12", "hh"));
			mnuHour.DropDown.Items.Add(CreateMenuItem("0..23", "H"));
			mnuHour.DropDown.Items.Add(CreateMenuItem("00..23", "HH"));
			mnuHour.DropDown.Items.Add(CreateMenuItem("Meridian", "tt"));
			mnuHour.DropDown.Items.Add(CreateMenuItem("Short meridian", "t"));

			cmsFormats.Items.Add(mnuHour);
		}

		private void CreateMinuteMenu()
		{
			ToolStripMenuItem mnuMinute = new ToolStripMenuItem("Minute");
			mnuMinute.DropDown.Items.Add(CreateMenuItem("0..59", "m"));
			mnuMinute.DropDown.Items.Add(CreateMenuItem("00..59", "mm"));

			cmsFormats.Items.Add(mnuMinute);
		}

		private void CreateSecondMenu()
		{
			ToolStripMenuItem mnuSecond = new ToolStripMenuItem("Second");
			mnuSecond.DropDown.Items.Add(CreateMenuItem("0..59", "s"));
			mnuSecond.DropDown.Items.Add(CreateMenuItem("00..59", "ss"));

			cmsFormats.Items.Add(mnuSecond);
		}

		private void CreateMillisecondMenu()
		{
			ToolStripMenuItem mnuMillisecond = new ToolStripMenuItem("Milliseconds");
			mnuMillisecond.DropDown.Items.Add(CreateMenuItem("Tenths", "f"));
			mnuMillisecond.DropDown.Items.Add(CreateMenuItem("Hundredths", "ff"));
			mnuMillisecond.DropDown.Items.Add(CreateMenuItem("Thousandths", "fff"));

			cmsFormats.Items.Add(mnuMillisecond);
		}

		private void CreateDayMenu()
		{
			ToolStripMenuItem mnuDay = new ToolStripMenuItem("Day");
			mnuDay.DropDown.Items.Add(CreateMenuItem("1..31", "d"));
			mnuDay.DropDown.Items.Add(CreateMenuItem("01..31", "dd"));
			mnuDay.DropDown.Items.Add(CreateMenuItem("Mon, Tue, ...", "ddd"));
			mnuDay.DropDown.Items.Add(CreateMenuItem("Monday, Tuesday, ...", "dddd"));

			cmsFormats.Items.Add(mnuDay);
		}

		private void CreateMonthMenu()
		{
			ToolStripMenuItem mnuMonth = new ToolStripMenuItem("Month");
			mnuMonth.DropDown.Items.Add(CreateMenuItem("1..12", "M"));
			mnuMonth.DropDown.Items.Add(CreateMenuItem("01..12", "MM"));
			mnuMonth.DropDown.Items.Add(CreateMenuItem("Jan, Feb, ...", "MMM"));
			mnuMonth.DropDown.Items.Add(CreateMenuItem("January, February, ...", "MMMM"));

			cmsFormats.Items.Add(mnuMonth);
		}
		
		private void CreateYearMenu()
		{
			ToolStripMenuItem mnuYear = new ToolStripMenuItem("Year");
			mnuYear.DropDown.Items.Add(CreateMenuItem("0..99", "y"));
			mnuYear.DropDown.Items.Add(CreateMenuItem("00..99", "yy"));
			mnuYear.DropDown.Items.Add(CreateMenuItem("2000, 2001, ...", "yyyy"));
			
			cmsFormats.Items.Add(mnuYear);
		}
		#endregion

		#region Public members
		public string SelectedFormat
		{
			// Returns an empty string when neither radio button is checked or no combo item is
			// selected.
			get
			{
				string strFormat = string.Empty;

				if(rbStandardFormat.Checked)
				{
					StandardTimeFormat stf = cbStandardFormat.SelectedItem as StandardTimeFormat;
					if(stf != null)
					{
						strFormat = stf.Format;
					}
				}
				else if(rbCustomFormat.Checked)
				{
					strFormat = txtCustomFormat.Text;
				}

				return strFormat.Replace("\\t", "\t");
			}

			set
			{
				// A null value throws here. Real tabs are turned back into the visible backslash-t
				// pair first. The match against the standard specifiers is exact and
				// case-sensitive, so "T" selects "Long time" but "t " does not match.
				string strTemp = value.Replace("\t", "\\t");

				foreach(StandardTimeFormat stf in cbStandardFormat.Items)
				{
					if(string.Equals(strTemp, stf.Format))
					{
						cbStandardFormat.SelectedItem = stf;
						return;
					}
				}

				// Assigning a new text raises TextChanged, which checks the custom radio button.
				txtCustomFormat.Text = strTemp;
			}
		}
		#endregion

		private void UpdateControls()
		{
			bttnOK.Enabled = UpdateSampleFormat();
		}

		private bool UpdateSampleFormat()
		{
			try
			{
				// An empty format makes DateTime.ToString fall back to its general "G" pattern
				// instead of failing.
				txtSample.Text = DateTime.Now.ToString(SelectedFormat);
				txtSample.BackColor = SystemColors.Control;
				return true;
			}
			catch(FormatException)
			{
				txtSample.BackColor = Color.LightSalmon;
				return false;
			}
		}

		private void FormatMenuItem_Click(object sender, EventArgs e)
		{
			// Inserts the pattern in place of the current selection, or at the caret if nothing is
			// selected. The resulting TextChanged switches the dialog to custom mode.
			ToolStripItem item = sender as ToolStripMenuItem;
			string strFormat = item.Tag as string;
			if(strFormat != null)
			{
				txtCustomFormat.SelectedText = strFormat;
			}
		}

		private void rbStandardFormat_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void rbCustomFormat_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void cbStandardFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing any combo item switches the dialog back to standard mode.
			rbStandardFormat.Checked = true;
			UpdateControls();
		}

		private void txtCustomFormat_TextChanged(object sender, EventArgs e)
		{
			rbCustomFormat.Checked = true;
			UpdateControls();
		}

		private void bttnCustomFormats_Click(object sender, EventArgs e)
		{
			// Opens the fragment menu directly under the button's bottom-left corner.
			cmsFormats.Show(bttnCustomFormats, 0, bttnCustomFormats.Height);
		}
	}

	/// <summary>
	/// Combo box item pairing a standard specifier with a label. ToString re-formats the current
	/// time on every call, giving text such as "Short time (09:05)".
	/// </summary>
	class StandardTimeFormat
	{
		public string Format { get; private set; }
		public string Description { get; private set; }

		public StandardTimeFormat(string strFormat, string strDescription)
		{
			Format = strFormat;
			Description = strDescription;
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", Description, DateTime.Now.ToString(Format));
		}
	}
}
