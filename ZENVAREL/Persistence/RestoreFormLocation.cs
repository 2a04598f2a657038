using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Saves the Parent form's position, size and state when it closes, in the registry key
	/// Windows\&lt;Name&gt; of the application, and restores them when it next loads. A form with no
	/// saved place (or one no longer on any screen) opens in DefaultFormState.
	/// </summary>
	public class RestoreFormLocation : Component
	{
		private Form m_Parent;

		public RestoreFormLocation(IContainer Container)
		{
			Container?.Add(this);
		}

		/// <summary>The name the form's place is stored under.</summary>
		public string Name { get; set; }

		public FormWindowState DefaultFormState { get; set; } = FormWindowState.Normal;

		public Form Parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null)
				{
					m_Parent.Load -= Parent_Load;
					m_Parent.FormClosing -= Parent_FormClosing;
				}
				m_Parent = value;
				if (m_Parent != null)
				{
					m_Parent.Load += Parent_Load;
					m_Parent.FormClosing += Parent_FormClosing;
				}
			}
		}

		private RegistryKey OpenKey()
		{
			using (RegistryKey rkApp = Storage.UserAppDataRegistry(false))
			{
				return rkApp.CreateSubKey(@"Windows\" + (string.IsNullOrEmpty(Name) ? m_Parent.Name : Name));
			}
		}

		private void Parent_Load(object sender, EventArgs e)
		{
			using (RegistryKey rk = OpenKey())
			{
				if (rk.GetValue("X") is int x && rk.GetValue("Y") is int y && rk.GetValue("Width") is int w && rk.GetValue("Height") is int h)
				{
					Rectangle rcBounds = new Rectangle(x, y, w, h);
					if (Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(rcBounds)))
					{
						m_Parent.StartPosition = FormStartPosition.Manual;
						m_Parent.Bounds = rcBounds;
						m_Parent.WindowState = (rk.GetValue("State") as int?) == (int)FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
						return;
					}
				}
			}
			m_Parent.WindowState = DefaultFormState;
		}

		private void Parent_FormClosing(object sender, FormClosingEventArgs e)
		{
			Rectangle rcBounds = m_Parent.WindowState == FormWindowState.Normal ? m_Parent.Bounds : m_Parent.RestoreBounds;
			using (RegistryKey rk = OpenKey())
			{
				rk.SetValue("X", rcBounds.X, RegistryValueKind.DWord);
				rk.SetValue("Y", rcBounds.Y, RegistryValueKind.DWord);
				rk.SetValue("Width", rcBounds.Width, RegistryValueKind.DWord);
				rk.SetValue("Height", rcBounds.Height, RegistryValueKind.DWord);
				rk.SetValue("State", (int)(m_Parent.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal), RegistryValueKind.DWord);
			}
		}
	}
}
