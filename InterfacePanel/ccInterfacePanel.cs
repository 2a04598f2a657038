/*
 * The visualizer keeps its design as an XmlDocument of its own and builds live controls from it.
 * BuildPanel disposes the old components, sets up the services the new ones will use, reads the
 * design, and docks the root control in pnlPanel. Controls send text through IMessageSender.Send,
 * which fills in expressions from the panel's named values and writes the resulting bytes to the
 * current serial source. Apply, LoadState and SaveState move the design and the values in and out.
 * Values must be captured before any rebuild, because BuildPanel disposes the components that hold
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using InterfaceDesigner;
using InterfaceDesigner.Host;
using InterfaceDesigner.Persistence;
using IPControlLibrary.Controls;
using IPControlLibrary.Properties;
using IPControlLibrary.Protocols.MLPMessageProcessor;
using ZENVAREL.Controls;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Builders;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.ServicesModel;
using ZENVAREL.Visualizers;

namespace InterfacePanel
{
    /// <summary>
    /// A panel of controls laid out in the interface designer. The panel is built from the design
    /// XML; its controls send their messages to the visualizer's source and answer the device's UI
    /// commands (SET, GET, CMD, CALL). The design and the controls' values are saved with the
    /// project.
    /// </summary>
    [Visualizer(VisualizerId, "Interface Panel")]
    [Description("Buttons, text boxes and other controls that send commands to a device and show its values")]
    public partial class ccInterfacePanel : ccSerialVisualizer, IDesignUser, IMessageSender, ISerialSourceProvider, IServiceProvider
    {
        public const string VisualizerId = "InterfacePanel";

        /// <summary>
        /// CreateEmptyDesign uses this both as the design's name attribute and as the name of its
        /// root component.
        /// </summary>
        private const string RootName = "InterfacePanel";
        /// <summary>
        /// Name given to the processor that BuildPanel adds when the design brings none of its own.
        /// </summary>
        private const string AutomaticProcessorName = "AutomaticMessageProcessor";

        /// <summary>
        /// Apply and LoadState import the given node deeply into a new document, so later edits to
        /// the caller's XML don't reach the panel.
        /// </summary>
        private XmlDocument m_xdDesign;
        /// <summary>
        /// Replaced on every BuildPanel; ReleasePanel disposes it together with the panel's
        /// components.
        /// </summary>
        private Container m_Components;
        private ServiceContainer m_PanelServices;
        /// <summary>
        /// Tied to the current m_Components and replaced with it, so values from an earlier build
        /// must be saved before rebuilding.
        /// </summary>
        private ControlValueService m_ValueService;
        /// <summary>
        /// The design's root control, or null when the design failed to load.
        /// </summary>
        private Control m_Panel;

        public ccInterfacePanel()
        {
            InitializeComponent();
            MainToolStrip = tsMain;
            SetDefaultSourceSelector(ccSourceSelector);
            // Starting from the empty design means Design and m_ValueService are never null once
            // construction is done.
            m_xdDesign = CreateEmptyDesign();
            BuildPanel();
        }

        /// <summary>
        /// The design the panel was built from.
        /// </summary>
        [Browsable(false)]
        public XmlNode Design => m_xdDesign.DocumentElement;

        /// <summary>
        /// The services the panel's controls get through their sites.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType) => GetService(serviceType);

        #region Building the panel

        /// <summary>
        /// A design holding only the empty panel, for a new interface panel.
        /// </summary>
        private static XmlDocument CreateEmptyDesign()
        {
            var xdDesign = new XmlDocument();
            XmlElement xeDesign = xdDesign.CreateElement("mlp-interface-panel-design");
            xeDesign.SetAttribute("type", typeof(ccInterfacePanelContainer).Name);
            xeDesign.SetAttribute("name", RootName);
            xeDesign.SetAttribute("version", "2.0");
            xdDesign.AppendChild(xeDesign);
            XmlElement xeComponent = xdDesign.CreateElement("component");
            xeComponent.SetAttribute("name", RootName);
            // XmlConvert writes the XML schema form of the boolean.
            xeComponent.SetAttribute("is-root", XmlConvert.ToString(true));
            xeComponent.SetAttribute("type", typeof(ccInterfacePanelContainer).AssemblyQualifiedName);
            // The root component records the assembly-qualified type name, while the design
            // element carries only the short name.
            xeDesign.AppendChild(xdDesign.CreateElement("components")).AppendChild(xeComponent);
            return xdDesign;
        }

        /// <summary>
        /// Replaces the panel's components with new ones read from the design. A processor for the
        /// device's UI commands is added when the design has none of its own.
        /// </summary>
        private void BuildPanel()
        {
            // Runs first so the old root control leaves pnlPanel before the new one is added.
            ReleasePanel();

            // A ServiceContainer with a parent asks this control for any service type that is not
            // added below.
            m_PanelServices = new ServiceContainer(this);
            m_Components = new ContainerWithServices(m_PanelServices);
            m_ValueService = new ControlValueService(m_Components);
            m_PanelServices.AddService(typeof(ControlValueService), m_ValueService);
            m_PanelServices.AddService(typeof(IControlValueService), m_ValueService);
            m_PanelServices.AddService(typeof(IReferenceService), new ReferenceService(m_Components));
            // The panel registers itself under several interfaces, so controls reach sending,
            // error display, the serial source and thread marshalling through one object.
            m_PanelServices.AddService(typeof(IMessageSender), this);
            m_PanelServices.AddService(typeof(IErrorReporter), this);
            m_PanelServices.AddService(typeof(ISerialSourceProvider), this);
            m_PanelServices.AddService(typeof(ISynchronizeInvoke), this);

            var Reader = DesignReader.CreateReader(new PanelDesignHost(m_Components, m_PanelServices), m_xdDesign.DocumentElement);
            // On a failed load m_Panel stays null and nothing is shown, but errors are still
            // logged and the automatic processor is still added.
            if (Reader.LoadFrom(m_xdDesign.DocumentElement))
            {
                m_Panel = Reader.RootComponent;
                m_Panel.Dock = DockStyle.Fill;
                pnlPanel.Controls.Add(m_Panel);
            }
            // Errors are only logged as warnings, even when the load succeeded.
            foreach (object oError in Reader.Errors)
            {
                NLog.LogManager.GetCurrentClassLogger().Warn("Interface panel design: {0}", oError);
            }

            // The check goes by type, so any processor already in the design stops the automatic
            // one from being added.
            if (!m_Components.Components.OfType<MLPUIMessageProcessor>().Any())
            {
                // The new processor isn't stored in a field; m_Components and the name are passed
                // to its constructor.
                new MLPUIMessageProcessor(m_Components, AutomaticProcessorName) { Automatic = true };
            }
        }

        /// <summary>
        /// Can be called repeatedly, because both steps handle a panel or container that is already
        /// gone.
        /// </summary>
        private void ReleasePanel()
        {
            if (m_Panel != null)
            {
                pnlPanel.Controls.Remove(m_Panel);
                m_Panel = null;
            }
            m_Components?.Dispose();
            m_Components = null;
        }

        #endregion

        #region IDesignUser

        /// <summary>
        /// Raised by OnClose; a handler that sets Cancel keeps the panel open.
        /// </summary>
        public event FormClosingEventHandler DesignClosing;

        /// <summary>
        /// Raised from Dispose(true), after the panel's components are released.
        /// </summary>
        public event FormClosedEventHandler Closed;

        /// <summary>
        /// Rebuilds the panel from a design applied in the designer. With bPreserveContent the new
        /// controls take the values the old ones had; otherwise they keep the design's values.
        /// </summary>
        public void Apply(XmlNode xnDesign, bool bPreserveContent)
        {
            // Values are taken before BuildPanel because the rebuild disposes the controls that
            // hold them.
            XmlDocument xdValues = bPreserveContent ? SaveValues() : null;

            var xdDesign = new XmlDocument();
            xdDesign.AppendChild(xdDesign.ImportNode(xnDesign, true));
            m_xdDesign = xdDesign;
            BuildPanel();

            if (xdValues != null)
            {
                // SaveValues returns a document whose root is a "values" element, the same shape
                // that LoadState passes to Load.
                m_ValueService.Load(xdValues.DocumentElement);
            }
            Dirty = true;
        }

        private void tsbDesign_Click(object sender, EventArgs e)
        {
            // The editor receives the live design element, not a copy, together with this panel.
            Site.Require<IDesignEditor>(Editor => Editor.EditDesign(m_xdDesign.DocumentElement, this));
        }

        /// <summary>
        /// Closing the panel first lets the designer ask to apply unsaved changes, which can
        /// cancel the close.
        /// </summary>
        protected override void OnClose()
        {
            var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            DesignClosing?.Invoke(this, e);
            if (!e.Cancel)
            {
                base.OnClose();
            }
        }

        #endregion

        #region Sending

        /// <summary>
        /// Builds the messages from the text, with the panel's values (and any extra ones) for its
        /// [expressions], and writes them to the source.
        /// </summary>
        bool IMessageSender.Send(IMessageBuilder Protocol, string strCommandParameters, IEnumerable<INamedValues> AdditionalParameters)
        {
            try
            {
                // The panel's values come first and the extra ones follow; a null
                // AdditionalParameters counts as empty, and ToList fixes the list once before
                // building.
                var Values = m_ValueService.NamedValues.Concat(AdditionalParameters ?? Enumerable.Empty<INamedValues>()).ToList();
                var Evaluator = (IExpressionEvaluator)GetService(typeof(IExpressionEvaluator));
                // Without a protocol, a new CompositeMessageBuilder builds the messages.
                var Messages = (Protocol ?? new CompositeMessageBuilder()).Build(strCommandParameters, Values, Evaluator);
                // Goes through the other Send overload, so the connection check there also applies
                // here.
                return ((IMessageSender)this).Send(Messages);
            }
            catch (Exception ex) when (ex is EvaluationException || ex is ValueException)
            {
                ((IErrorReporter)this).ShowError(ex.Message);
                // Only evaluation and value errors are caught and shown; any other exception
                // reaches the caller.
                return false;
            }
        }

        bool IMessageSender.Send(IEnumerable<IMessage> Msg)
        {
            // CurrentSource is read once, so the check and the writes use the same source.
            SerialSource Source = CurrentSource;
            if (Source == null || !Source.IsConnected)
            {
                ((IErrorReporter)this).ShowError(Resources.ERR_NoSerial);
                return false;
            }
            // Each message's blocks are joined and written in one call, e.g. blocks {1,2} and {3}
            // become a single 3-byte write of 1,2,3.
            foreach (byte[] abyMessage in Msg.Select(m => m.GetBlockIterator().SelectMany(x => x).ToArray()))
            {
                Source.Write(abyMessage, 0, abyMessage.Length);
            }
            return true;
        }

        bool IMessageSender.Connected => IsConnected;

        SerialSource ISerialSourceProvider.Source => CurrentSource;

        #endregion

        #region Persistence

        /// <summary>
        /// The result uses the same "values" wrapper that SaveState writes, so Load gets the same
        /// shape in both paths.
        /// </summary>
        private XmlDocument SaveValues()
        {
            var xdValues = new XmlDocument();
            // The writer puts its content into xdValues when it is disposed, so the using must
            // close before the document is returned.
            using (XmlWriter xw = xdValues.CreateNavigator().AppendChild())
            {
                xw.WriteStartElement("values");
                m_ValueService.Save(xw);
                xw.WriteEndElement();
            }
            return xdValues;
        }

        /// <summary>
        /// Writes the base state, then the whole design root inside "design", then the control
        /// values inside "values".
        /// </summary>
        public override void SaveState(XmlWriter xDoc, bool bTemplate)
        {
            base.SaveState(xDoc, bTemplate);
            xDoc.WriteStartElement("design");
            m_xdDesign.DocumentElement.WriteTo(xDoc);
            xDoc.WriteEndElement();
            xDoc.WriteStartElement("values");
            m_ValueService.Save(xDoc);
            xDoc.WriteEndElement();
        }

        public override void LoadState(XmlNode xnSavedState)
        {
            base.LoadState(xnSavedState);
            XmlNode xnDesign = xnSavedState?.SelectSingleNode("design/*");
            if (xnDesign != null)
            {
                var xdDesign = new XmlDocument();
                xdDesign.AppendChild(xdDesign.ImportNode(xnDesign, true));
                m_xdDesign = xdDesign;
                BuildPanel();
            }
            // Read after any rebuild, so the values land on the new controls.
            XmlNode xnValues = xnSavedState?.SelectSingleNode("values");
            if (xnValues != null)
            {
                m_ValueService.Load(xnValues);
            }
            // The panel now matches the saved state, so nothing is pending.
            Dirty = false;
        }

        /// <summary>
        /// The copy gets the same design but keeps the design's own values.
        /// </summary>
        protected override void InitializeDuplicate(IVisualizerInstance viNew)
        {
            base.InitializeDuplicate(viNew);
            (viNew as ccInterfacePanel)?.Apply(m_xdDesign.DocumentElement, false);
        }

        #endregion

        /// <summary>
        /// The panel is released and Closed raised only when disposing is true, before the base
        /// disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleasePanel();
                Closed?.Invoke(this, new FormClosedEventArgs(CloseReason.UserClosing));
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
