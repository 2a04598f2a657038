/*
 * A user control with three linked drop-down lists: programmer, device template and port. Each
 * list depends on the one before it. Picking a programmer refills the device list with the
 * templates that support it and refills the port list with the programmer's available ports. Both
 * the user's picks and the Selection setter go through the same Select methods. Those methods
 * compare against the last applied values so that SelectionChanged is raised only for real
 * changes. While Selection is being set in code, a flag mutes the box handlers. The lock
 * properties keep the programmer or device box disabled without stopping code from setting it.
 */
using ZENVAREL.Programmers.AVRDude;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Controls;
using System.Collections.Generic;

namespace ZENVAREL.Programmers
{
	public class ccProgrammerSelector : UserControl
	{
		public ccProgrammerSelector ()
		{
			InitializeComponent ();

			// All three boxes stay disabled until DeviceTemplates supplies a manager;
			// UpdateControls then enables them, subject to the locks.
			cbProgrammer.Enabled = false;
			cbDevice.Enabled = false;
			cbPort.Enabled = false;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// When true, the programmer box is disabled for the user, but the Selection setter can
		/// still change it; the setter applies the lock at once through UpdateControls.
		/// </summary>
		public bool LockProgrammer
		{
			get
			{
				return m_bLockProgrammer;
			}

			set
			{
				m_bLockProgrammer = value;
				UpdateControls ();
			}
		}

		public bool LockDevice
		{
			get
			{
				return m_bLockDevice;
			}

			set
			{
				m_bLockDevice = value;
				UpdateControls ();
			}
		}

		/// <summary>
		/// A non-null manager has its programmers appended to the programmer box; null leaves the
		/// existing items in place but disables every box.
		/// </summary>
		public IDeviceTemplateManager DeviceTemplates
		{
			get
			{
				return m_DeviceTemplateManager;
			}

			set
			{
				m_DeviceTemplateManager = value;
				if (null != m_DeviceTemplateManager)
				{
					PopulateProgrammers ();
				}
				UpdateControls ();
			}
		}

		private void UpdateControls ()
		{
			// The port box ignores both locks and is enabled whenever a manager is set.
			bool Enabled = (null != m_DeviceTemplateManager);
			cbProgrammer.Enabled = Enabled && !m_bLockProgrammer;
			cbDevice.Enabled = Enabled && !m_bLockDevice;
			cbPort.Enabled = Enabled;
		}

		public event EventHandler SelectionChanged;

		private void RaiseSelectionChangedEvent ()
		{
			SelectionChanged?.Invoke (this, EventArgs.Empty);
		}

		public ProgrammerSelection Selection
		{
			get
			{
				// Any part with nothing selected comes back as null.
				return new ProgrammerSelection (SelectedProgrammer?.Id, SelectedDeviceTemplate?.Id, SelectedPort);
			}

			set
			{
				try
				{
					// Mutes the three SelectedIndexChanged handlers while the boxes are changed in
					// code; finally clears the flag even if a Select call throws.
					m_bUpdatingConfiguration = true;
					// The single | makes all three calls run even after one reports a change, and
					// their order matters: SelectProgrammer refills the device and port lists that
					// the next two calls search. Example: a new programmer id returns true, the
					// device and port are still applied, and SelectionChanged fires once.
					if (SelectProgrammer (value?.ProgrammerId) |
						SelectDeviceTemplate (value?.DeviceTemplateId) |
						SelectPort (value?.Port))
					{
						SelectionChanged?.Invoke (this, EventArgs.Empty);
					}
				}
				finally
				{
					m_bUpdatingConfiguration = false;
				}
			}
		}

		private ProgrammerData SelectedProgrammer => cbProgrammer.SelectedItem as ProgrammerData;
		private DeviceTemplate SelectedDeviceTemplate => (DeviceTemplate) cbDevice.SelectedItem;
		private string SelectedPort => cbPort.SelectedItem?.ToString () ?? null;

		private DeviceTemplate GetSelectedDeviceTemplate ()
		{
			return (DeviceTemplate) cbDevice.SelectedItem;
		}

		private void PopulateProgrammers ()
		{
			// Appends rather than replaces the existing items.
			cbProgrammer.Items.AddRange (m_DeviceTemplateManager.Programmers.ToArray ());
		}

		private void PopulateDevices (ProgrammerData ActiveProgrammer)
		{
			string strProgrammerId = ActiveProgrammer.Id;
			// Read before Clear drops the selection, so the same device is reselected if the new
			// programmer also supports it.
			string strSelectedDevice = SelectedDeviceTemplate?.Id;

			cbDevice.Items.Clear ();
			// Only templates whose SupportedProgrammers contain this programmer's id are offered;
			// the reselect compare at the next step is ordinal.
			foreach (DeviceTemplate dt in m_DeviceTemplateManager.Templates.Where (x => x.SupportedProgrammers.Contains (strProgrammerId)))
			{
				int nIndex = cbDevice.Items.Add (dt);
				if (string.Equals (strSelectedDevice, dt.Id, StringComparison.Ordinal))
				{
					cbDevice.SelectedIndex = nIndex;
				}
			}
		}

		private void PopulatePorts (ProgrammerData ActiveProgrammer)
		{
			if (null == ActiveProgrammer)
			{
				cbPort.Enabled = false;
			}
			else
			{
				cbPort.Enabled = true;

				// Save current port selection as the Items change, the selected index may be changed
				string strSelectedPort = SelectedPort;

				cbPort.Items.Clear ();
				// The list is rebuilt from AvailablePorts on every call.
				cbPort.Items.AddRange (ActiveProgrammer.AvailablePorts ().ToArray ());

				if (!string.IsNullOrEmpty (strSelectedPort))
				{
					// A saved port missing from the new list is added back only if the programmer
					// reports it supported; otherwise nIndex stays -1 and the selection is
					// cleared. Because the box is Sorted, Add returns the port's sorted position.
					int nIndex = cbPort.FindStringExact (strSelectedPort);
					if (nIndex < 0)
					{
						if (ActiveProgrammer.SupportedPort (strSelectedPort))
						{
							nIndex = cbPort.Items.Add (strSelectedPort);
						}
					}
					cbPort.SelectedIndex = nIndex;
				}
			}
		}

		/// <summary>
		/// Returns true when the programmer really changed. A found id selects its item and, if it
		/// differs from the last one applied, refills devices and ports. An empty or unknown id
		/// falls through and resets programmer, device and port together.
		/// </summary>
		private bool SelectProgrammer (string strProgrammerId)
		{
			if (!string.IsNullOrEmpty (strProgrammerId))
			{
				int n = 0;
				foreach (ProgrammerData prog in cbProgrammer.Items)
				{
					if (prog.Id == strProgrammerId)
					{
						if (cbProgrammer.SelectedIndex != n)
						{
							cbProgrammer.SelectedIndex = n;
						}
						cbProgrammer.Enabled = !m_bLockProgrammer;
						if (m_LastSelectedProgrammer != prog)
						{
							m_LastSelectedProgrammer = prog;
							PopulateDevices (prog);
							PopulatePorts (prog);
							return true;
						}
						return false;
					}
					++n;
				}
			}

			// An unknown id always counts as a change; an empty id counts only if a programmer was
			// selected before.
			bool bChanged = (string.IsNullOrEmpty (strProgrammerId) && (-1 != cbProgrammer.SelectedIndex)) ||
				(!string.IsNullOrEmpty (strProgrammerId));

			m_LastSelectedProgrammer = null;
			m_LastSelectedDeviceTemplate = null;
			m_strLastSelectedPort = null;

			cbProgrammer.SelectedIndex = -1;
			cbDevice.SelectedIndex = -1;
			cbPort.SelectedIndex = -1;

			// Device and port stay disabled until a programmer is chosen.
			cbProgrammer.Enabled = !m_bLockProgrammer;
			cbDevice.Enabled = false;
			cbPort.Enabled = false;

			return bChanged;
		}

		/// <summary>
		/// Same pattern one level down: a found id is selected and reports a change only if it
		/// differs from the last template. An empty or unknown id clears device and port. The
		/// device box must already hold the current programmer's templates.
		/// </summary>
		private bool SelectDeviceTemplate (string strDeviceTemplateId)
		{
			if (!string.IsNullOrEmpty (strDeviceTemplateId))
			{
				int n = 0;
				foreach (DeviceTemplate dt in cbDevice.Items)
				{
					if (dt.Id == strDeviceTemplateId)
					{
						if (cbDevice.SelectedIndex != n)
						{
							cbDevice.SelectedIndex = n;
						}
						cbDevice.Enabled = !m_bLockDevice;
						if (m_LastSelectedDeviceTemplate != dt)
						{
							m_LastSelectedDeviceTemplate = dt;
							return true;
						}
						return false;
					}
					++n;
				}
			}

			bool bChanged = (string.IsNullOrEmpty (strDeviceTemplateId) && (-1 != cbDevice.SelectedIndex)) ||
				(!string.IsNullOrEmpty (strDeviceTemplateId));

			m_LastSelectedDeviceTemplate = null;
			m_strLastSelectedPort = null;

			cbDevice.SelectedIndex = -1;
			cbPort.SelectedIndex = -1;

			cbDevice.Enabled = !m_bLockDevice;
			cbPort.Enabled = false;

			return bChanged;
		}

		/// <summary>
		/// An empty port clears the box and returns whether one had been selected. Any other port
		/// is selected, first being added if absent, because a DropDownList box can only select
		/// listed items.
		/// </summary>
		private bool SelectPort (string strPort)
		{
			if (string.IsNullOrEmpty (strPort))
			{
				bool bWasSelected = cbPort.SelectedIndex >= 0;

				cbPort.SelectedIndex = -1;
				m_strLastSelectedPort = null;

				return bWasSelected;
			}

			string strPreviousPort = m_strLastSelectedPort;
			m_strLastSelectedPort = strPort;

			int nIndex = cbPort.FindStringExact (strPort);
			if (nIndex < 0)
			{
				cbPort.SelectedIndex = cbPort.Items.Add (strPort);
			}
			else if (nIndex != cbPort.SelectedIndex)
			{
				cbPort.SelectedIndex = nIndex;
			}

			// Judged against the last recorded port, not the box: with COM3 recorded, COM3 again
			// returns false and COM4 returns true.
			bool bChanged = !string.Equals (strPreviousPort, strPort);

			m_strLastSelectedPort = strPort;
			return bChanged;
		}

		private void cbProgrammer_SelectedIndexChanged (object sender, EventArgs e)
		{
			if (m_bUpdatingConfiguration)
			{
				return;
			}
		
			// User changes only. Reselecting the programmer already applied raises nothing;
			// otherwise SelectProgrammer cascades into the device and port lists before listeners
			// are told.
			ProgrammerData prog = SelectedProgrammer;
			if (m_LastSelectedProgrammer != SelectedProgrammer)
			{
				SelectProgrammer (prog?.Id);
				RaiseSelectionChangedEvent ();
			}
			UpdateControls ();
		}

		private void cbDevice_SelectedIndexChanged (object sender, EventArgs e)
		{
			if (m_bUpdatingConfiguration)
			{
				return;
			}
			
			DeviceTemplate dt = SelectedDeviceTemplate;
			// Compared with the last template applied, so a repeat pick raises nothing.
			if (dt != m_LastSelectedDeviceTemplate)
			{
				SelectDeviceTemplate (dt?.Id);
				RaiseSelectionChangedEvent ();
			}
			UpdateControls ();
		}

		private void cbPort_SelectedIndexChanged (object sender, EventArgs e)
		{
			if (m_bUpdatingConfiguration)
			{
				return;
			}
			
			string strPort = SelectedPort;
			// An ordinal compare, so a port name differing only in case counts as a change.
			if (!string.Equals (m_strLastSelectedPort, strPort, StringComparison.Ordinal))
			{
				SelectPort (strPort);
				RaiseSelectionChangedEvent ();
			}
		}

		private void cbPort_DropDown (object sender, EventArgs e)
		{
			// Refreshes the port list each time it opens, keeping the current port where
			// PopulatePorts allows.
			PopulatePorts (SelectedProgrammer);
		}

		private void InitializeComponent ()
		{
			// Designer layout: three lists side by side with tooltips, all in DropDownList style
			// so only listed items can be chosen.
			this.components = new System.ComponentModel.Container ();
			this.cbProgrammer = new System.Windows.Forms.ComboBox ();
			this.cbDevice = new System.Windows.Forms.ComboBox ();
			this.cbPort = new System.Windows.Forms.ComboBox ();
			this.ccToolTipProvider = new System.Windows.Forms.ToolTip (this.components);
			this.SuspendLayout ();
			// 
			// cbProgrammer
			// 
			this.cbProgrammer.DropDownHeight = 150;
			this.cbProgrammer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProgrammer.DropDownWidth = 160;
			this.cbProgrammer.FormattingEnabled = true;
			this.cbProgrammer.IntegralHeight = false;
			this.cbProgrammer.Location = new System.Drawing.Point (0, 0);
			this.cbProgrammer.Name = "cbProgrammer";
			this.cbProgrammer.Size = new System.Drawing.Size (90, 21);
			this.cbProgrammer.TabIndex = 14;
			this.ccToolTipProvider.SetToolTip (this.cbProgrammer, "Select programming hardware");
			this.cbProgrammer.SelectedIndexChanged += new System.EventHandler (this.cbProgrammer_SelectedIndexChanged);
			// 
			// cbDevice
			// 
			this.cbDevice.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDevice.DropDownWidth = 200;
			this.cbDevice.FormattingEnabled = true;
			this.cbDevice.Location = new System.Drawing.Point (96, 0);
			this.cbDevice.Name = "cbDevice";
			this.cbDevice.Size = new System.Drawing.Size (224, 21);
			this.cbDevice.TabIndex = 15;
			this.ccToolTipProvider.SetToolTip (this.cbDevice, "Select the device to program");
			this.cbDevice.SelectedIndexChanged += new System.EventHandler (this.cbDevice_SelectedIndexChanged);
			// 
			// cbPort
			// 
			this.cbPort.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPort.FormattingEnabled = true;
			this.cbPort.Location = new System.Drawing.Point (326, 0);
			this.cbPort.Name = "cbPort";
			this.cbPort.Size = new System.Drawing.Size (80, 21);
			// Sorted matters: the indexes returned by Add and FindStringExact refer to the sorted
			// order.
			this.cbPort.Sorted = true;
			this.cbPort.TabIndex = 16;
			this.ccToolTipProvider.SetToolTip (this.cbPort, "Select the communications port for programming");
			this.cbPort.DropDown += new System.EventHandler (this.cbPort_DropDown);
			this.cbPort.SelectedIndexChanged += new System.EventHandler (this.cbPort_SelectedIndexChanged);
			// 
			// ccProgrammerSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.cbPort);
			this.Controls.Add (this.cbProgrammer);
			this.Controls.Add (this.cbDevice);
			this.Name = "ccProgrammerSelector";
			this.Size = new System.Drawing.Size (406, 21);
			this.ResumeLayout (false);
		}

		private IDeviceTemplateManager m_DeviceTemplateManager;
		private bool m_bLockProgrammer = false;
		private bool m_bLockDevice = false;
		/// <summary>
		/// True only while the Selection setter runs.
		/// </summary>
		private bool m_bUpdatingConfiguration;
		/// <summary>
		/// The last values applied through the Select methods; the handlers and Select methods
		/// compare against them to tell real changes from repeats.
		/// </summary>
		private ProgrammerData m_LastSelectedProgrammer;
		private DeviceTemplate m_LastSelectedDeviceTemplate;
		private string m_strLastSelectedPort;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cbProgrammer;
		private System.Windows.Forms.ComboBox cbDevice;
		private System.Windows.Forms.ComboBox cbPort;
		private System.Windows.Forms.ToolTip ccToolTipProvider;
	}
}
