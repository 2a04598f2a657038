using System;
using System.Collections.Generic;
using System.IO;
using NLog;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.Editor.Persistence
{
    /// <summary>
    /// Keeps an editor's tool windows and their docking layout: each window is registered under the
    /// key its GetPersistString returns, created when first shown, and the layout is saved to and
    /// restored from an XML file. Without a saved layout each window opens at its docking hint.
    /// </summary>
    public class EditorLayoutPersistor
    {
        private class WindowInfo
        {
            public Func<DockContent> Creator;
            public DockState DockingHint;
            public DockContent Window;
        }

        private readonly string m_strPath;
        private readonly DockPanel m_DockPanel;
        private readonly Dictionary<string, WindowInfo> m_Windows = new Dictionary<string, WindowInfo>();
        private string m_strFocusKey;

        public EditorLayoutPersistor(string strPath, DockPanel DockPanel)
        {
            m_strPath = strPath ?? throw new ArgumentNullException(nameof(strPath));
            m_DockPanel = DockPanel ?? throw new ArgumentNullException(nameof(DockPanel));
        }

        public void Register(string key, Func<DockContent> creator, DockState dockingHint)
        {
            m_Windows[key] = new WindowInfo { Creator = creator, DockingHint = dockingHint };
        }

        /// <summary>
        /// The window to activate once the layout is loaded.
        /// </summary>
        public void SetFocus(string key)
        {
            m_strFocusKey = key;
        }

        /// <summary>
        /// Shows a window, creating it if it is not open, and brings it forward.
        /// </summary>
        public void Show(string key)
        {
            WindowInfo Info = m_Windows[key];
            DockContent Window = GetWindow(Info);
            if (Window.DockPanel == null)
            {
                Window.Show(m_DockPanel, Info.DockingHint);
            }
            else
            {
                Window.Activate();
            }
        }

        public void LoadLayout()
        {
            bool bLoaded = false;
            if (File.Exists(m_strPath))
            {
                try
                {
                    m_DockPanel.LoadFromXml(m_strPath, strPersist => m_Windows.TryGetValue(strPersist, out WindowInfo Info) ? GetWindow(Info) : null);
                    bLoaded = true;
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Warn(ex, "Designer layout not loaded");
                }
            }
            if (!bLoaded)
            {
                foreach (var Info in m_Windows.Values)
                {
                    GetWindow(Info).Show(m_DockPanel, Info.DockingHint);
                }
            }
            if (m_strFocusKey != null && m_Windows.TryGetValue(m_strFocusKey, out WindowInfo Focus) && Focus.Window?.DockPanel != null)
            {
                Focus.Window.Activate();
            }
        }

        public void SaveLayout()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(m_strPath));
                m_DockPanel.SaveAsXml(m_strPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                LogManager.GetCurrentClassLogger().Warn(ex, "Designer layout not saved");
            }
        }

        private DockContent GetWindow(WindowInfo Info)
        {
            if (Info.Window == null || Info.Window.IsDisposed)
            {
                Info.Window = Info.Creator();
            }
            return Info.Window;
        }
    }
}
