/*
 * Binds one shared MQTT device-network source to an editor row with a name box, a
 * broker-configuration button, a remove button and a default-device combo box. The constructor
 * copies the source's state into the controls and then subscribes to three source events that push
 * later changes back; DisconnectEvents removes those same subscriptions. Device-ID edits are
 * staged: Enter saves the current text in the combo box's Tag and loads autocomplete IDs, and
 * Leave either commits a new default destination or restores the stored one. Which buttons are
 * enabled follows the connection state, and the combo box background shows whether the typed ID is
 * valid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ZENVAREL.Properties;
using ZENVAREL.Protocols;

using ZENVAREL.Shell;

using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.Sources;


namespace ZENVAREL.SerialEngine.UI.Editors
{
    public partial class ccMLPDeviceNetworkClient : ccEditorBase, ISourceEditor
    {
        private readonly SharedMQTTDeviceNetworkSource m_Source;
        public ccMLPDeviceNetworkClient(SerialSourceManager SourceManager, SharedMQTTDeviceNetworkSource src)
            : base(SourceManager)
        {
            // The null check runs before InitializeComponent, so no controls are built for a
            // missing source.
            this.m_Source = src ?? throw new ArgumentNullException("src");
            this.InitializeComponent();
            // LostFocus repaints once focus is really gone and Focused is false, so a valid ID
            // drops from AliceBlue back to the plain window colour.
            this.cbTargetDevice.LostFocus += this.cbTargetDevice_LostFocus;

            // Setting this text fires txtName_TextChanged, which writes the same name back to the
            // source.
            this.txtName.Text = this.m_Source.DisplayName;
            this.ccConnectButton1.Source = this.m_Source;
            var defaultEndpoint = this.m_Source.DefaultDestination;
            if (defaultEndpoint != null)
            {
                this.cbTargetDevice.Text = defaultEndpoint.DeviceId;
            }
            else
            {
                this.cbTargetDevice.Text = "";
            }
            this.UpdateDeviceSelectorAppearance();

            // Handlers are attached only after the controls hold the source's current values.
            this.m_Source.ConnectionStateChanged += this.Source_ConnectionStateChanged;
            this.m_Source.DisplayNameChanged += this.Source_DisplayNameChanged;
            this.m_Source.DestinationChanged += this.Source_DestinationChanged;
            this.UpdateControls();
        }

        /// <summary>
        /// Must mirror the constructor's subscriptions; a handler left attached keeps the source
        /// referring to this editor after it is gone.
        /// </summary>
        protected override void DisconnectEvents()
        {
            this.m_Source.DisplayNameChanged -= this.Source_DisplayNameChanged;
            this.m_Source.ConnectionStateChanged -= this.Source_ConnectionStateChanged;
            this.m_Source.DestinationChanged -= this.Source_DestinationChanged;
        }

        public SerialSource Source
        {
            get { return this.m_Source; }
        }

        private void UpdateControls()
        {
            this.UpdateState(this.m_Source.ConnectionState);
            this.UpdateDeviceSelectorAppearance();
        }

        private void UpdateState(ConnectionState cs)
        {
            // Disconnected enables all three controls; Connected enables only the device selector;
            // Connecting disables all three.
            bool canConfigure = cs == ConnectionState.Disconnected;
            bool canSelectUploadTarget = cs != ConnectionState.Connecting;

            this.bttnRemove.Enabled = canConfigure;
            this.bttnConfigureBroker.Enabled = canConfigure;
            this.cbTargetDevice.Enabled = canSelectUploadTarget;
        }

        private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
        {
            this.UpdateState(e.ConnectionState);
        }

        private void Source_DisplayNameChanged(object sender, DisplayNameChangedEventArgs e)
        {
            // Skipping an identical value avoids setting Text, which would fire TextChanged and
            // write DisplayName back to the source again.
            if (!string.Equals(this.txtName.Text, this.m_Source.DisplayName, StringComparison.CurrentCulture))
            {
                this.txtName.Text = this.m_Source.DisplayName;
            }
        }

        private void Source_DestinationChanged(object sender, MqttDestinationChangedEventArgs e)
        {
            // The text is replaced only when the ID differs by ordinal comparison, so an edit
            // already showing the same ID is left alone.
            if (!string.Equals(this.cbTargetDevice.Text, e.Destination.DeviceId, StringComparison.Ordinal))
            {
                this.cbTargetDevice.Text = e.Destination.DeviceId;
            }
        }

        private void bttnConfigureBroker_Click(object sender, EventArgs e)
        {
            // The dialog opens only while disconnected; UpdateControls runs in either case to
            // resync which controls are enabled.
            if (this.m_Source.ConnectionState == ConnectionState.Disconnected)
            {
                using (var fmConfigureDevNet = new frmConfigureDeviceNetwork(this.m_Source.Configuration, this.m_Source.NetworkTopics))
                {
                    if(fmConfigureDevNet.ShowDialog(this) == DialogResult.OK)
                    {
                        // Settings are copied back and the modification is raised only when the
                        // dialog returns OK; Cancel leaves the source unchanged.
                        this.m_Source.Configuration = fmConfigureDevNet.BrokerConfiguration;
                        this.m_Source.NetworkTopics = fmConfigureDevNet.TopicConfiguration;
                        this.RaiseSourceModified();
                    }
                }
            }
            this.UpdateControls();
        }

        private void cbTargetDevice_DropDown(object sender, EventArgs e)
        {
            this.PopulateKnownDevices();
        }

        private void PopulateKnownDevices()
        {
            // The list is rebuilt on every drop-down, so it shows the known endpoints at the
            // moment of opening.
            var knownEndPoints = this.m_Source.KnownEndPoints;

            this.cbTargetDevice.Items.Clear();
            this.cbTargetDevice.BeginUpdate();
            foreach (var endPoint in knownEndPoints)
            {
                this.cbTargetDevice.Items.Add(endPoint);
            }

            this.cbTargetDevice.EndUpdate();
        }

        private void cbTargetDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var endPoint = this.cbTargetDevice.SelectedItem as IEndPointAddress;
            // Only the text changes here; the default destination is committed later, in
            // cbTargetDevice_Leave. An item that is not an IEndPointAddress yields an empty
            // string.
            this.cbTargetDevice.Text = endPoint?.ToString() ?? string.Empty;
        }

        private void cbTargetDevice_Enter(object sender, EventArgs e)
        {
            // Tag keeps the text from the moment of focus so Leave can tell whether the user
            // changed it.
            this.cbTargetDevice.Tag = this.cbTargetDevice.Text;
            this.cbTargetDevice.AutoCompleteCustomSource.Clear();
            this.cbTargetDevice.AutoCompleteCustomSource.AddRange(this.m_Source.KnownEndPoints.Cast<MqttEndPointAddress>().Select(x => x.DeviceId).ToArray());
            this.UpdateDeviceSelectorAppearance();
        }

        private void cbTargetDevice_Leave(object sender, EventArgs e)
        {
            var strOldText = this.cbTargetDevice.Tag as string;
            var strEnteredText = this.cbTargetDevice.Text;
            // Example: Tag "pump1" and entered "pump2" sets a new destination; entered "a/b" fails
            // validation and the text reverts to the current default destination's ID, or to empty
            // if there is none.
            if (this.IsValidDeviceId(strEnteredText) && !string.Equals(strEnteredText, strOldText))
            {
                this.m_Source.DefaultDestination = new MqttEndPointAddress(strEnteredText);
            }
            else
            {
                // Restore old value
                var oldEndpoint = this.m_Source.DefaultDestination;
                if (oldEndpoint != null)
                {
                    this.cbTargetDevice.Text = oldEndpoint.DeviceId;
                }
                else
                {
                    this.cbTargetDevice.Text = "";
                }
            }
            this.UpdateDeviceSelectorAppearance();

            // Raised on every Leave, even when the text was restored and nothing changed.
            this.RaiseSourceModified(); // In case the device ID has changed
        }

        private void cbTargetDevice_TextUpdate(object sender, EventArgs e)
        {
            this.UpdateDeviceSelectorAppearance();
        }

        private void cbTargetDevice_LostFocus(object sender, EventArgs e)
        {
            this.UpdateDeviceSelectorAppearance();
        }

        private void cbTargetDevice_DrawItem(object sender, DrawItemEventArgs e)
        {
            using (Brush backcolorBrush = new SolidBrush(e.BackColor))
            using (Brush whiteBrush = new SolidBrush(SystemColors.Window))
            {
                // A 17-pixel strip on the left is painted in the window colour behind the state
                // icon; the rest of the row takes the item's back colour, which shows the
                // selection highlight.
                e.Graphics.FillRectangle(whiteBrush, e.Bounds.X, e.Bounds.Y, 17, e.Bounds.Height);
                e.Graphics.FillRectangle(backcolorBrush, e.Bounds.X + 17, e.Bounds.Y, e.Bounds.Width - 17, e.Bounds.Height);
            }

            // Index is -1 when there is no item to draw, so only the background is painted in that
            // case.
            if (e.Index >= 0 && e.Index < this.cbTargetDevice.Items.Count && this.cbTargetDevice.Items[e.Index] is MqttEndPointAddress endPoint)
            {
                using (Brush forecolorBrush = new SolidBrush(e.ForeColor))
                {
                    var endpointState = this.m_Source.GetConnectionState(endPoint);
                    // The 16x16 icon sits in the left strip, and the device ID is drawn starting
                    // 18 pixels in.
                    e.Graphics.DrawImage(this.GetStateImage(endpointState), e.Bounds.X, e.Bounds.Y, 16, 16);
                    e.Graphics.DrawString(endPoint.DeviceId, this.cbTargetDevice.Font, forecolorBrush, new RectangleF(e.Bounds.X + 18, e.Bounds.Y + 1, e.Bounds.Width - 18, e.Bounds.Height - 1));
                    e.DrawFocusRectangle();
                }
            }
        }

        private Bitmap GetStateImage(MqttConnectionState state)
        {
            switch (state)
            {
                case MqttConnectionState.Unknown:
                    return Resources.UnknownConnectionState;
                case MqttConnectionState.Online:
                    return Resources.Connected;
                case MqttConnectionState.Offline:
                    return Resources.Disconnected;
                default:
                    // Any state without its own case shares the unknown-state image.
                    return Resources.UnknownConnectionState;
            }
        }

        private void UpdateDeviceSelectorAppearance()
        {
            var strCurrentText = this.cbTargetDevice.Text;
            if (this.IsValidDeviceId(strCurrentText))
            {
                // A valid ID shows AliceBlue while focused and the window colour otherwise; an
                // invalid ID shows MistyRose whatever the focus.
                this.cbTargetDevice.BackColor = this.cbTargetDevice.Focused ? Color.AliceBlue : SystemColors.Window;
            }
            else
            {
                this.cbTargetDevice.BackColor = Color.MistyRose;
            }
        }

        private bool IsValidDeviceId(string strTestId)
        {
            // A valid ID is non-empty, passes Topic.IsValidToPublish and contains no '/', since
            // '/' separates MQTT topic levels; "sensor/1" is rejected.
            return !string.IsNullOrEmpty(strTestId) && Topic.IsValidToPublish(strTestId) && strTestId.IndexOf('/') == -1;
        }

        private void bttnRemove_Click(object sender, EventArgs e)
        {
            this.RemoveSource(this.m_Source);
        }

        private void llFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var url = new Uri("https://www.vendor.example/contact-us/licensing-and-billing/");
            Shell.WebBrowser.ShowUrl(url, "MQTTNetwork");
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke writes the name through. If the source answers with
            // DisplayNameChanged, Source_DisplayNameChanged finds equal text and stops there,
            // which prevents a loop.
            this.m_Source.DisplayName = this.txtName.Text;
        }
    }
}
