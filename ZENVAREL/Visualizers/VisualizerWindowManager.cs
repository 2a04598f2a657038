/*
 * Abstract base that pairs visualizer instances with host windows. It keeps its own list of hosts
 * and leaves instance creation and tracking to an IVisualizerManager. Subclasses supply window
 * creation, showing, the active visualizer, layout save and load, and CloseAll. Every new host
 * goes through AddWindow, which subscribes to Disposed, lists the window and adds it to this
 * component's Site container, so the manager must be sited before any window is created. Reset
 * closes all windows and then resets the visualizer manager; it is also used on close and when a
 * load starts.
 */
using ZENVAREL.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;

namespace ZENVAREL.Visualizers
{
    public abstract class VisualizerWindowManager : Component, IVisualizerHostWindowManager, IApplicationComponentPersistor
    {
        private readonly IVisualizerManager m_VisualizerManager;

        private readonly List<IVisualizerHostWindow> m_VisualizerWindows = new List<IVisualizerHostWindow>();
        /// <summary>
        /// Defaults to true; only derived classes can change it.
        /// </summary>
        public bool UserCanCloseVisualizers { get; protected set; } = true;

        public VisualizerWindowManager(IVisualizerManager vm)
        {
            m_VisualizerManager = vm ?? throw new ArgumentNullException("vm");
        }

        public void Reset()
        {
            CloseAll();
            m_VisualizerManager.Reset();
        }

        public IVisualizerManager VisualizerManager
        {
            get { return m_VisualizerManager; }
        }

        public abstract IVisualizerHostWindow ActiveVisualizer { get; }

        public IEnumerable<IVisualizerHostWindow> VisualizerHosts
        {
            get { return m_VisualizerWindows; }
        }
        public IEnumerable<IVisualizerInstance> HostedVisualizers
        {
            // Yields each host's Visualizer, which is null for hosts created through NewWindow
            // without one. The enumeration is lazy over the live list, so adding or removing hosts
            // while iterating throws InvalidOperationException.
            get
            {
                foreach (IVisualizerHostWindow hw in m_VisualizerWindows)
                    yield return hw.Visualizer;
            }
        }

        /// <summary>
        /// Create an instance of the visualizer specified.
        /// </summary>
        public virtual IVisualizerHostWindow NewHostedVisualizer(string strCreationId)
        {
            // The cast requires the manager to also implement IContentManager, as
            // VisualizerManager does. For a singleton visualizer the existing instance comes back,
            // so the host search below finds its window and activates it instead of opening a
            // second one.
            var NewVisualizer = ((ZENVAREL.Content.IContentManager<IVisualizerInstance, IContent>)m_VisualizerManager).GetOrCreateVisualizer(strCreationId);

            var h = VisualizerHosts.FirstOrDefault(x => x.Visualizer == NewVisualizer);
            if (h != null)
            {
                h.Activate();
                return h;
            }
            var NewHostWindow = SiteVisualizer(NewVisualizer);
            // The event arguments are supplied as a delegate to EventHelper.Dispatch rather than
            // built here.
            EventHelper.Dispatch(NewVisualizerWindowCreated, this, () => new NewVisualizerHostEventArgs(NewHostWindow));
            return NewHostWindow;
        }

        public virtual IVisualizerHostWindow ActivateFirstVisualizer(string strCreationId)
        {
            // Any existing host with this creation id is activated regardless of the singleton
            // flag; a new one is created only when none exists.
            var h = VisualizerHosts.FirstOrDefault(x => x.Visualizer != null && x.Visualizer.CreationId.Equals(strCreationId));
            if (h == null)
                return NewHostedVisualizer(strCreationId);
            else
            {
                h.Activate();
                return h;
            }
        }

        protected abstract void Show(IVisualizerHostWindow Host);

        /// <summary>
        /// Unlike NewHostedVisualizer, this path does not raise NewVisualizerWindowCreated for the
        /// new host.
        /// </summary>
        public virtual IVisualizerHostWindow Visualize(IContent Content)
        {
            var Window = FindVisualizer(Content);
            if (Window == null)
            {
                var NewVisualizer = m_VisualizerManager.CreateDefaultVisualizer(Content);
                return SiteVisualizer(NewVisualizer);
            }
            else
            {
                Window.Activate();
                return Window;
            }
        }

        public virtual IVisualizerHostWindow FindVisualizer(IContent Content)
        {
            return VisualizerHosts.FirstOrDefault(x => x.Visualizer != null && x.Visualizer.IsViewing(Content));
        }

        public event EventHandler<NewVisualizerHostEventArgs> NewVisualizerWindowCreated;

        protected abstract IVisualizerHostWindow CreateWindow();

        /// <summary>
        /// Shows the window with no visualizer assigned, unlike SiteVisualizer.
        /// </summary>
        protected virtual IVisualizerHostWindow NewWindow()
        {
            var NewWindow = CreateWindow();
            AddWindow(NewWindow);
            Show(NewWindow);
            return NewWindow;
        }

        protected virtual void AddWindow(IVisualizerHostWindow NewWindow)
        {
            NewWindow.Disposed += Host_Disposed;
            m_VisualizerWindows.Add(NewWindow);
            // Throws NullReferenceException when this component has no Site, so it must be added
            // to a container first.
            Site.Container.Add(NewWindow);
        }

        protected IVisualizerHostWindow SiteVisualizer(IVisualizerInstance NewVisualizer)
        {
            var NewWindow = CreateWindow();
            AddWindow(NewWindow);
            // The visualizer is assigned before Show, so the window appears with its content
            // already in place.
            NewWindow.Visualizer = NewVisualizer;
            Show(NewWindow);
            return NewWindow;
        }


        private void Host_Disposed(object sender, EventArgs e)
        {
            // Only the host list is updated here; the window's container membership is left as it
            // is.
            m_VisualizerWindows.Remove((IVisualizerHostWindow)sender);
        }

        public abstract void Save(XmlWriter xwLayout);

        public abstract void Load(XmlNode xnLayoutData, Catalog VisualizerContainer);

        public event EventHandler ActiveVisualizerChanged;

        protected void RaiseActiveVisualizerChanged()
        {
            ActiveVisualizerChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This base never vetoes closing.
        /// </summary>
        bool IApplicationComponentPersistor.QueryClose()
        {
            return true;
        }

        /// <summary>
        /// Closing and the start of a load both discard all windows and visualizers through Reset;
        /// DoNew and DoLoadComplete do nothing by default.
        /// </summary>
        public virtual void DoClose()
        {
            Reset();
        }

        public virtual void DoNew()
        {
        }

        public virtual void DoLoadStarted()
        {
            Reset();
        }

        public virtual void DoLoadComplete()
        {

        }

        public abstract void CloseAll();
    }
}
