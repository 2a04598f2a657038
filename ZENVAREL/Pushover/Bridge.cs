using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using ZENVAREL;
using ZENVAREL.Controls;
using ZENVAREL.Plugins;
using ZENVAREL.UserInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;

using PushoverClient;

namespace ZENVAREL.Pushover
{
	/// <summary>
	/// Forwards text messages to Pushover, applying length, interval and session limits, and keeps
	/// its settings in the project package under the "pushover" container.
	/// </summary>
	public class Bridge : System.ComponentModel.Component, IApplicationComponentPackagePersistor, IApplicationComponentPersistor, IPushover
	{
		#region Fields

		/// <summary>
		/// Lock object for thread-safe access.
		/// </summary>
		private readonly object m_oLock = new object();

		/// <summary>
		/// The container name for Pushover settings.
		/// </summary>
		private const string ContainerName = "pushover";

		/// <summary>
		/// The catalog entry name for Pushover configuration settings.
		/// </summary>
		private const string c_strCatalogEntryName = "Configuration";

		/// <summary>
		/// The maximum number of characters in a message.
		/// </summary>
		private const int MessageCharactersLimit = 1024;

		/// <summary>
		/// The application configuration settings.
		/// </summary>
		private Configuration m_Configuration = new Configuration();

		/// <summary>
		/// Total number of messages sent.
		/// </summary>
		private int m_nTotalMessagesSent;

		/// <summary>
		/// Last sent time of the message.
		/// </summary>
		private DateTime m_dtLastSend = DateTime.MinValue;

		/// <summary>
		/// The message title for the notifications.
		/// </summary>
		private const string MessageTitle = "MegunoLink";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		public Bridge()
		{
			InitializeComponent();
		}

		public Bridge(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		public void EditConfiguration()
		{
			// Modal dialog. This call blocks until the user closes the form.
			using (frmPushoverConfiguration ConfigurationForm = new frmPushoverConfiguration(m_Configuration))
				ConfigurationForm.ShowDialog();
		}

		#region IPushover Implementation

		/// <summary>
		/// Sends a message to the user with the specified priority and sound.
		/// </summary>
		/// <param name="strMessage">The content of the message to send.</param>
		/// <param name="nPriority">The priority level of the message.</param>
		/// <param name="strSound">The sound associated with the notification.</param>
		public void Send(String strMessage, int nPriority, string strSound)
		{
			Configuration Configuration;
			int nTotalMessagesSent;
			DateTime dtLastSend;

			// Use a thread-safe mechanism to access the configuration object
			lock (m_oLock)
			{
				// Take the shared state under the lock once, so every check below reads the same
				// snapshot.
				Configuration = m_Configuration;
				nTotalMessagesSent = m_nTotalMessagesSent;
				dtLastSend = m_dtLastSend;
			}

			// Check if the message length exceeds the allowed limit...
			if (strMessage.Length > MessageCharactersLimit)
			{
				ShowError(strMessage, String.Format("Messages are limited to {0} characters", MessageCharactersLimit), false);
				return;
			}

			// Check time limits on notifications...
			DateTime Now = DateTime.Now;
			// On the first send the last-send time is DateTime.MinValue, so the elapsed time is
			// huge and the interval check passes.
			TimeSpan TimeSinceLastMessage = (Now - dtLastSend);

			// The interval is compared against elapsed minutes, the unit the settings form shows.
			// With the built-in key it is fixed at 10, so a send 7 minutes after the last one is
			// refused. A custom key uses the configured value.
			int MinimumMessageInterval = Configuration.UseCustomKey ? Configuration.MinimumMessageInterval : 10;
			if (TimeSinceLastMessage.TotalMinutes < MinimumMessageInterval)
			{
				ShowError(strMessage, String.Format("It is less than {0} minutes since the last notification.", MinimumMessageInterval), false);
				return;
			}

			int MaximumMessagesPerSession = Configuration.MaximumMessagesPerSession;
			// The session cap applies only to the built-in key. With a custom key the count is
			// never checked.
			if (!Configuration.UseCustomKey && nTotalMessagesSent >= MaximumMessagesPerSession)
			{
				ShowError(strMessage, String.Format("MegunoLink's Pushover key is limited to {0} notifications. Set a custom key to send more messages.", MaximumMessagesPerSession), true);
				return;
			}

			// Check if pushover is enabled...
			if (!Configuration.EnablePushoverSerial)
			{
				ShowError(strMessage, "Sending messages to Pushover is disabled.", true);
				return;
			}

			// Ensure the Pushover API key is configured...
			var strApiKey = Configuration.GetKey();
			if (string.IsNullOrEmpty(strApiKey))
			{
				ShowError(strMessage, "The Pushover API key is not set.", true);
				return;
			}

			// Verify the recipient exists...
			var Recipient = Configuration.Recipient;
			// A missing recipient yields a null key and is reported the same way as an empty one.
			var strRecipientKey = Recipient?.Key;
			if (String.IsNullOrEmpty(strRecipientKey))
			{
				ShowError(strMessage, "No recipient is set.", true);
				return;
			}

			// An unset device is passed as an empty string, as is the device of a recipient that
			// receives on all devices.
			var strRecipientDevice = (Recipient.SendToAllDevices ? null : Recipient.Device) ?? string.Empty;

			// Send the notification...
			PushoverClient.Pushover Pushover = new PushoverClient.Pushover(strApiKey);
			{
				var ePriority = GetPriority(nPriority, Configuration);
				var eSound = GetNotificationSound(strSound, Configuration);

				// The same timestamp sent with the push is recorded as the last send time.
				var Response = Pushover.Push(MessageTitle, strMessage, strRecipientKey, strRecipientDevice, ePriority, Now, eSound);

				// Record the send so the rate limits apply to later notifications...
				lock (m_oLock)
				{
					m_dtLastSend = Now;
					// The send is recorded before the response status is checked, so a push that
					// Pushover rejects still counts toward the interval and the session cap.
					++m_nTotalMessagesSent;
				}

				// Show error message if the message failed to be sent...
				if (Response.Status != 1)
					ShowError(strMessage, "Pushover reported: " + string.Join("; ", Response.Errors), false);
			}
		}

		/// <summary>
		/// Gets the priority based on the specified priority value.
		/// </summary>
		/// <param name="nPriority">The priority value.</param>
		/// <param name="Config">The configuration settings.</param>
		/// <returns>The corresponding priority.</returns>
		private static PushoverClient.Priority GetPriority(int nPriority, Configuration Config)
		{
			// Only 1 to 5 map to a priority. Zero has no case, so 0, negative values and values
			// above 5 all return the configured default.
			if (nPriority >= 0 && nPriority <= 5)
			{
				switch (nPriority)
				{
					case 1:
						return PushoverClient.Priority.Lowest;
					case 2:
						return PushoverClient.Priority.Low;
					case 3:
						return PushoverClient.Priority.Normal;
					case 4:
						return PushoverClient.Priority.High;
					case 5:
						return PushoverClient.Priority.Emergency;
				}
			}
			return Config.DefaultPriority;
		}

		/// <summary>
		/// Gets the notification sound based on the specified sound value.
		/// </summary>
		/// <param name="strSound">The sound value.</param>
		/// <param name="Config">The configuration settings.</param>
		/// <returns>The corresponding notification sound.</returns>
		private static PushoverClient.NotificationSound GetNotificationSound(string strSound, Configuration Config)
		{
			int nSoundId;
			if (int.TryParse(strSound, out nSoundId))
			{
				switch (nSoundId)
				{
					case 0:
						return PushoverClient.NotificationSound.Pushover;
					case 1:
						return PushoverClient.NotificationSound.Bike;
					case 2:
						return PushoverClient.NotificationSound.Bugle;
					case 3:
						return PushoverClient.NotificationSound.CashRegister;
					case 4:
						return PushoverClient.NotificationSound.Classical;
					case 5:
						return PushoverClient.NotificationSound.Cosmic;
					case 6:
						return PushoverClient.NotificationSound.Falling;
					case 7:
						return PushoverClient.NotificationSound.Gamelan;
					case 8:
						return PushoverClient.NotificationSound.Incoming;
					case 9:
						return PushoverClient.NotificationSound.Intermission;
					case 10:
						return PushoverClient.NotificationSound.Magic;
					case 11:
						return PushoverClient.NotificationSound.Mechanical;
					case 12:
						return PushoverClient.NotificationSound.PianoBar;
					case 13:
						return PushoverClient.NotificationSound.Siren;
					case 14:
						return PushoverClient.NotificationSound.SpaceAlarm;
					case 15:
						return PushoverClient.NotificationSound.TugBoat;
					case 16:
						return PushoverClient.NotificationSound.Alien;
					case 17:
						return PushoverClient.NotificationSound.Climb;
					case 18:
						return PushoverClient.NotificationSound.Persistent;
					case 19:
						return PushoverClient.NotificationSound.Echo;
					case 20:
						return PushoverClient.NotificationSound.UpDown;
					case 21:
						return PushoverClient.NotificationSound.None;
					case 22:
						return PushoverClient.NotificationSound.Vibrate;
				}
			}

			// This runs for names such as "Siren" and for numbers that none of the cases match.
			// Enum.TryParse also accepts a numeric string, e.g. "30", and returns that number cast
			// to the enum.
			if (Enum.TryParse(strSound, out PushoverClient.NotificationSound Result))
				return Result;

			// A null or unparseable string falls back to the configured default sound.
			return Config.DefaultSound;
		}

		/// <summary>
		/// Shows an error message regarding the failure to send a message to Pushover.
		/// </summary>
		/// <param name="strMessage">The message that failed to send.</param>
		/// <param name="strReason">The reason for the failure.</param>
		/// <param name="bAppendSettingsMenuInfo">Indicates whether to append additional settings menu information to the error message.</param>
		private void ShowError(string strMessage, string strReason, bool bAppendSettingsMenuInfo)
		{
			const int MaxLength = 20;
			// Long messages are cut to their first 20 characters plus "...", so a 25-character
			// message shows 20 characters and the dots.
			if (strMessage.Length > MaxLength)
				strMessage = strMessage.Substring(0, MaxLength) + "...";

			string strErrorMessage = "Not sending '" + strMessage + "' to Pushover. " + strReason;
			// The settings hint is added only for failures the user can correct in the Pushover
			// settings.
			if (bAppendSettingsMenuInfo)
				strErrorMessage += " See ⚙ → Pushover Settings.";

			Site.Require<IErrorReporter>(x => x.ShowError(strErrorMessage));
		}

		#endregion

		#region IApplicationComponentPackagePersistor
		void ZENVAREL.Persistence.IApplicationComponentPackagePersistor.Load(ZENVAREL.Persistence.ProjectPackage pkg)
		{
			Catalog Catalog = GetCatalog(pkg);
			CatalogEntry Entry = Catalog.FindEntry(c_strCatalogEntryName);
			// If the package has no Pushover entry, the current configuration is kept unchanged.
			if (Entry != null)
			{
				StoreReader sr = new StoreReader(Catalog.GetStoreContainer(Entry));

				m_Configuration.Load(sr.ProjectSettings);
			}
		}

		private Catalog GetCatalog(ProjectPackage pkg)
		{
			return pkg.GetCatalog(new ContainerPath(ContainerName));
		}

		void ZENVAREL.Persistence.IApplicationComponentPackagePersistor.Save(ZENVAREL.Persistence.ProjectPackage pkg, ZENVAREL.Persistence.PersistentScope Scope)
		{
			var Catalog = GetCatalog(pkg);

			if (Scope.HasFlag(ZENVAREL.Persistence.PersistentScope.AllDocuments) || Scope.HasFlag(ZENVAREL.Persistence.PersistentScope.SingleDocument))
			{
				var Entry = new CatalogEntry(c_strCatalogEntryName);
				// The entry is stored with SingleDocument scope whichever of the two accepted
				// scopes triggered the save.
				Catalog.AddOrUpdate(Entry, ZENVAREL.Persistence.PersistentScope.SingleDocument, sw =>
				{
					m_Configuration.Save(sw.ProjectSettings);
				});
			}
		}

		bool IApplicationComponentPersistor.QueryClose()
		{
			return true;
		}

		void ZENVAREL.Persistence.IApplicationComponentPersistor.DoClose()
		{
			// Only the configuration is reset. The send count and last-send time carry over, so
			// the cap and interval span projects within the session.
			m_Configuration = new Configuration();
		}

		void ZENVAREL.Persistence.IApplicationComponentPersistor.DoNew()
		{
			// A new project starts from default settings rather than those of the previously open
			// one.
			m_Configuration = new Configuration();
		}

		void ZENVAREL.Persistence.IApplicationComponentPersistor.DoLoadStarted()
		{
		}

		void ZENVAREL.Persistence.IApplicationComponentPersistor.DoLoadComplete()
		{
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
