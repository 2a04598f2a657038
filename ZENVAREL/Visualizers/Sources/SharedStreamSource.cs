/*
 * Acts as a serial data source that replays a file through a SharedStream into the shared
 * data-processing pipeline. Settings live in cached fields while disconnected. OpenConnectionAsync
 * builds the stream from those fields, and each setter also pushes its change to a live stream.
 * CloseConnection copies the final position back and drops the stream, so IsConnected, FileSize
 * and Position simply follow whether m_Source is null. Settings persist either to XML or to a
 * settings store; in the store, the read position goes to user settings and everything else to
 * project settings.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using ZENVAREL.Persistence;
using ZENVAREL.Properties;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;

namespace ZENVAREL.Visualizers.Sources {
    public class SharedStreamSource : SerialSource {
        public const string TypeId = "SharedStream";

        FilePath m_Path;
        SharedStream m_Source;
        /// <summary>
        /// Cached read position, used whenever no stream is open and refreshed from the stream on
        /// close or on a set.
        /// </summary>
        long m_lStreamPosition;
        bool m_bLoop;
        int m_nBlockSize = 20;
        int m_nApproxBaudRate = 9600;
        bool m_bAutoConnect;
        bool m_bLineMode = true;
        /// <summary>
        /// Created with this source as owner and handed to each new SharedStream, so replayed data
        /// flows into this source's processing.
        /// </summary>
        readonly SingleDataProcessorManager m_DataProcessor;

        public SharedStreamSource(ProtocolManager GlobalProtocolProvider)
            : base(TypeId, GlobalProtocolProvider.Services, Resources.DefaultFileSourceName) {
            m_Path = new FilePath();
            m_DataProcessor = new SingleDataProcessorManager(this, GlobalProtocolProvider, false);
        }

        public SharedStreamSource(ProtocolManager GlobalProtocolProvider, int nId)
            : base(TypeId, GlobalProtocolProvider.Services, Resources.DefaultFileSourceName, nId) {
            m_Path = new FilePath();
            m_DataProcessor = new SingleDataProcessorManager(this, GlobalProtocolProvider, false);
        }

        #region Persistence

        public override void Save(XmlWriter xmlOutput) {
            base.Save(xmlOutput);
            xmlOutput.WriteStartElement("path"); // <path>...</path>
            m_Path.Save(xmlOutput);
            xmlOutput.WriteEndElement();

            // Values are written with XmlConvert so Load can parse them back regardless of
            // culture.
            xmlOutput.WriteElementString("position", XmlConvert.ToString(m_lStreamPosition));
            xmlOutput.WriteElementString("block-size", XmlConvert.ToString(m_nBlockSize));
            xmlOutput.WriteElementString("data-rate", XmlConvert.ToString(m_nApproxBaudRate));
            xmlOutput.WriteElementString("loop", XmlConvert.ToString(m_bLoop));
            xmlOutput.WriteElementString("line-mode", XmlConvert.ToString(m_bLineMode));
        }

        public override void Load(XmlNode xnData) {
            base.Load(xnData);
            XmlNode xn = xnData.SelectSingleNode("path"); // <path>...</path>
            m_Path = new FilePath(xn);

            // Each element is optional. A missing one leaves the field at its current value, for
            // example a block size of 20 from construction.
            xn = xnData.SelectSingleNode("position/text()");
            if (xn != null)
                m_lStreamPosition = XmlConvert.ToInt64(xn.Value);
            xn = xnData.SelectSingleNode("block-size/text()");
            if (xn != null)
                m_nBlockSize = XmlConvert.ToInt32(xn.Value);
            xn = xnData.SelectSingleNode("data-rate/text()");
            if (xn != null)
                m_nApproxBaudRate = XmlConvert.ToInt32(xn.Value);
            xn = xnData.SelectSingleNode("loop/text()");
            if (xn != null)
                m_bLoop = XmlConvert.ToBoolean(xn.Value);
            xn = xnData.SelectSingleNode("line-mode/text()");
            if (xn != null)
                m_bLineMode = XmlConvert.ToBoolean(xn.Value);
        }

        public override void Save(IStoreWriter sw) {
            base.Save(sw);
            // The position counts as a user setting, while the path and replay options count as
            // project settings. Each is written only when its scope is requested.
            if (sw.SaveUserConfiguration) {
                sw.UserSettings.Set("position", m_lStreamPosition);
            }

            if (sw.SaveProjectConfiguration) {
                sw.ProjectSettings.Set("source", m_Path.ToXElement());
                sw.ProjectSettings.Set("block-size", m_nBlockSize);
                sw.ProjectSettings.Set("data-rate", m_nApproxBaudRate);
                sw.ProjectSettings.Set("loop", m_bLoop);
                sw.ProjectSettings.Set("line-mode", m_bLineMode);
            }
        }

        public override void Load(IStoreReader sr) {
            base.Load(sr);

            // The current field values act as defaults, so absent keys keep what the constructor
            // or an earlier load set.
            m_nBlockSize = sr.ProjectSettings.GetOrDefault("block-size", m_nBlockSize);
            m_nApproxBaudRate = sr.ProjectSettings.GetOrDefault("data-rate", m_nApproxBaudRate);
            m_bLoop = sr.ProjectSettings.GetOrDefault("loop", m_bLoop);
            m_bLineMode = sr.ProjectSettings.GetOrDefault("line-mode", m_bLineMode);

            m_lStreamPosition = sr.UserSettings.GetOrDefault("position", m_lStreamPosition);

            // With no stored source, the path resets to an empty FilePath rather than keeping the
            // previous one.
            if (sr.ProjectSettings.TryGet("source", out XElement path)) {
                m_Path = new FilePath(path);
            } else {
                m_Path = new FilePath();
            }
        }

        #endregion

        public FilePath Path {
            get => m_Path;
            set {
                // Setting an equal path is a no-op even while connected. A null value reaches the
                // throw only if Equals returns false for it.
                if (!m_Path.Equals(value)) {
                    if (value == null)
                        throw new ArgumentNullException(nameof(value));

                    // The open stream was built from the old path, so changing it now would leave
                    // PortDisplayName and MatchesPort describing a file that is not being read.
                    if (IsConnected)
                        throw new InvalidOperationException("Can't set path when connected");

                    m_Path = value;
                }
            }
        }

        public string GetAbsolutePath() {
            // A relative FilePath is resolved against the project file service, so the same
            // setting can point to different files in different projects.
            return m_Path.GetFullPath(m_Services.GetService<Project.IProjectFile>());
        }

        public bool AutoConnect {
            get => m_bAutoConnect;
            set {
                if (m_bAutoConnect != value) {
                    m_bAutoConnect = value;
                    RaiseAutoConnectChanged();
                }
            }
        }

        public event EventHandler<AutoConnectChangedEventArgs> AutoConnectChanged;

        void RaiseAutoConnectChanged() {
            EventHelper.Dispatch(AutoConnectChanged, this, () => new AutoConnectChangedEventArgs(this, m_bAutoConnect));
        }

        /// <summary>
        /// While connected, the stream is the source of truth. After a set, the cache is re-read
        /// from the stream, so it holds whatever position the stream actually reports.
        /// </summary>
        public long Position {
            get {
                if (m_Source != null)
                    return m_Source.Position;
                return m_lStreamPosition;
            }
            set {
                if (m_Source != null) {
                    m_Source.Position = value;
                    m_lStreamPosition = m_Source.Position;
                } else {
                    m_lStreamPosition = value;
                }
            }
        }

        /// <summary>
        /// Reports 0 while disconnected, because the length is known only from an open stream.
        /// </summary>
        public long FileSize {
            get {
                if (m_Source != null)
                    return m_Source.Length;
                return 0;
            }
        }

        /// <summary>
        /// Like DataRate, Loop and LineMode, this updates the cache and also forwards the change to
        /// a live stream, so it applies both now and on the next open.
        /// </summary>
        public int BlockSize {
            get => m_nBlockSize;
            set {
                if (m_nBlockSize != value) {
                    m_nBlockSize = value;
                    if (m_Source != null)
                        m_Source.BlockSize = value;
                }
            }
        }

        public int DataRate {
            get => m_nApproxBaudRate;
            set {
                if (m_nApproxBaudRate != value) {
                    m_nApproxBaudRate = value;
                    if (m_Source != null)
                        m_Source.ApproximateBaudRate = value;
                }
            }
        }

        public bool Loop {
            get => m_bLoop;
            set {
                if (m_bLoop != value) {
                    m_bLoop = value;
                    if (m_Source != null)
                        m_Source.Loop = value;
                }
            }
        }

        public bool LineMode {
            get => m_bLineMode;
            set {
                if (m_bLineMode != value) {
                    m_bLineMode = value;
                    if (m_Source != null)
                        m_Source.LineMode = value;
                }
            }
        }

        /// <summary>
        /// Shows only the file name, so a path that resolves to a file "data.txt" in some folder
        /// displays as "data.txt". An empty path displays as an empty string.
        /// </summary>
        public override string PortDisplayName => !m_Path.Empty ? System.IO.Path.GetFileName(GetAbsolutePath()) : string.Empty;

        protected override IDataProcessorManager DataProcessorManager => m_DataProcessor;

        /// <summary>
        /// Completes synchronously. When a stream is already open it does nothing, so repeated
        /// opens keep the existing stream.
        /// </summary>
        protected override Task OpenConnectionAsync(CancellationToken ctAbort) {
            if (m_Source == null) {
                m_Source = new SharedStream(GetAbsolutePath(), m_nBlockSize, m_nApproxBaudRate, m_DataProcessor);

                // Position, line mode and loop are applied before Start, so the first block is
                // read with the cached settings. Block size and data rate go in through the
                // constructor.
                m_Source.Position = m_lStreamPosition;
                m_Source.LineMode = m_bLineMode;
                m_Source.Loop = m_bLoop;
                m_Source.Start();
            }

            return Task.CompletedTask;
        }

        protected override void CloseConnection() {
            if (m_Source != null) {
                // Stopping before the position is read makes the saved position final. Clearing
                // m_Source then makes IsConnected false and sends properties back to the cached
                // fields.
                m_Source.Stop();
                m_lStreamPosition = m_Source.Position;
                m_Source.Dispose();
                m_Source = null;
            }
        }

        public override bool IsConnected => m_Source != null;

        /// <summary>
        /// A connected source cannot be removed; it must be closed first.
        /// </summary>
        public override bool CanRemove => !IsConnected;

        public override bool UsingPort(string strPort) {
            return IsConnected && MatchesPort(strPort);
        }

        public override bool MatchesPort(string strPort) {
            // Uses ordinal, case-sensitive comparison against the resolved absolute path. A
            // differently cased or relative spelling of the same file does not match.
            return string.Equals(strPort, GetAbsolutePath());
        }

        public bool CanWrite => false;

        public bool CanReset => true;

        public bool IsXBee => false;

        /// <summary>
        /// Clears the cached position and, when connected, rewinds the live stream too, so the next
        /// open or read starts at byte 0.
        /// </summary>
        public void Reset() {
            m_lStreamPosition = 0;
            if (m_Source != null)
                m_Source.Position = 0;
        }

        public override void Write(byte[] byData, int nOffset, int nCount) {
            // The source only reads from a file, which is consistent with CanWrite returning
            // false.
            throw new NotSupportedException();
        }
    }
}
