/*
 * Tests the interface panel end to end. DesignPanel runs a layout callback against the designer's
 * HostSurface and then saves that surface's design into a ccInterfacePanel. Connect writes device
 * lines into the test's temp file, points a recording SharedStream source at it, attaches the
 * panel, and pumps the UI thread while the file is replayed. Other tests cover a panel's saved
 * state, designer undo and redo, and the text form of a message ending. Each test instance gets
 * its own temp file and source manager from the constructor, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InterfaceDesigner.Host;
using InterfaceDesigner.Tools;
using InterfacePanel;
using IPControlLibrary.Controls;
using Xunit;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using ZENVAREL.ServicesModel.Factory;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own temp file and source
    /// manager. Dispose tears them down after that one test.
    /// </summary>
    public class InterfacePanelTests : IDisposable
    {
        // The panel's site in the program: it gives the application's expression evaluator.
        private class PanelSite : ISite
        {
            /// <summary>
            /// Each site makes its own evaluator, so every panel built by DesignPanel evaluates
            /// expressions on its own.
            /// </summary>
            private readonly IExpressionEvaluator m_Evaluator = new ExpressionEvaluator();
            public IComponent Component => null;
            public IContainer Container => null;
            public bool DesignMode => false;
            public string Name { get; set; } = "Panel";
            /// <summary>
            /// Only IExpressionEvaluator is answered. Every other service the panel asks its site
            /// for comes back null.
            /// </summary>
            public object GetService(Type t) => t == typeof(IExpressionEvaluator) ? m_Evaluator : null;
        }

        /// <summary>
        /// Registered in place of the SharedStream source, so the panel's outgoing data is
        /// captured. Write does not call the base class, so nothing goes further than the list.
        /// </summary>
        private class RecordingStreamSource : SharedStreamSource
        {
            public readonly List<string> Writes = new List<string>();
            public RecordingStreamSource(ProtocolManager pm) : base(pm) { }
            public RecordingStreamSource(ProtocolManager pm, int id) : base(pm, id) { }
            /// <summary>
            /// Each call adds one entry, so the count of entries is the count of writes, which the
            /// one-write test checks. Text joins the entries under the same lock.
            /// </summary>
            public override void Write(byte[] d, int o, int n) { lock (Writes) Writes.Add(Encoding.ASCII.GetString(d, o, n)); }
            public string Text { get { lock (Writes) return string.Concat(Writes); } }
        }

        // The designer's surface manager keeps its surfaces, and these stay too: a collected Mono
        // ControlDesigner throws on the messages of a control it designed, and with no error handler
        // Mono then ends the message loops of the thread, a later test's dialog among them.
        private static readonly List<HostSurface> s_Surfaces = new List<HostSurface>();

        /// <summary>
        /// GetTempFileName creates the empty file at once; Connect overwrites its content.
        /// </summary>
        private readonly string m_File = Path.GetTempFileName();
        private readonly SerialSourceManager m_Sources;

        public InterfacePanelTests()
        {
            var services = new ServiceContainer();
            var protocols = new ProtocolManager(services);
            var factory = new SerialSourceFactory(protocols);
            m_Sources = new SerialSourceManager(factory, services);
            // With both creators registered, CreateSource<SharedStreamSource> in Connect returns a
            // RecordingStreamSource, which is what makes the cast there succeed.
            factory.RegisterSource("SharedStream", p => new RecordingStreamSource(p), (p, id) => new RecordingStreamSource(p, id));
        }

        public void Dispose()
        {
            // The sources are shut down first, and then the file they were replaying is deleted.
            m_Sources.Shutdown();
            File.Delete(m_File);
        }

        // The designer's own design surface over a panel's design, with the toolbox service the designer gives it.
        private static HostSurface DesignSurface(ccInterfacePanel panel)
        {
            var designerServices = new ServiceContainer();
            designerServices.AddService(typeof(INameCreationService), new NameCreationService());
            // The surface gets only these two services, so name creation and the toolbox are all
            // the designer can draw on here.
            designerServices.AddService(typeof(IToolboxService), new InterfaceDesigner.Toolbox());
            var surface = new HostSurface(designerServices);
            surface.InitializeWithDesign(panel.Design);
            // Adding the surface to the static list keeps it reachable for the rest of the run, as
            // the comment on s_Surfaces explains.
            s_Surfaces.Add(surface);
            return surface;
        }

        // Lays out a panel in the designer's own design surface and applies it, as Apply in the designer does.
        private static ccInterfacePanel DesignPanel(Action<IDesignerHost, Control> fnDesign)
        {
            // PanelSite supplies the evaluator that the bracketed expressions in a button's
            // OnClickSend are worked out with when it is clicked.
            var panel = new ccInterfacePanel { Site = new PanelSite() };
            var surface = DesignSurface(panel);
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            // The callback gets the host, to create components, and the root control, to add them
            // to, which is exactly what Add takes.
            fnDesign(host, (Control)host.RootComponent);
            // Saving writes the surface's layout into the panel. Find searches panel.Controls, so
            // the assertions see the controls the panel built from that design.
            surface.Save(panel, false);
            return panel;
        }

        private static TControl Add<TControl>(IDesignerHost host, Control root, string strName, Action<TControl> fnSetup) where TControl : Control
        {
            // CreateComponent sites the control under strName, the name Find later searches for.
            // fnSetup runs before the control joins the root.
            var c = (TControl)host.CreateComponent(typeof(TControl), strName);
            fnSetup(c);
            root.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Find with true also searches nested controls. Single throws if the name is missing or
        /// appears more than once, so either case fails the test.
        /// </summary>
        private static TControl Find<TControl>(ccInterfacePanel panel, string strName) where TControl : Control
            => (TControl)panel.Controls.Find(strName, true).Single();

        /// <summary>
        /// Pumps in 50 ms rounds until the source's Position reaches FileSize, for at most 100
        /// rounds (about 5 s). It then pumps 300 ms more so the panel can handle the last lines it
        /// was given.
        /// </summary>
        private RecordingStreamSource Connect(ccInterfacePanel panel, string strContent)
        {
            File.WriteAllText(m_File, strContent);
            var source = (RecordingStreamSource)m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(m_File, false);
            source.DataRate = 115200;
            // The panel is attached before connecting, so it is already in place when the first
            // replayed line arrives.
            panel.ChangeSource(source);
            // Wait blocks only until the connection is made. The pumping after it is what lets the
            // replayed lines reach the panel.
            source.ConnectAsync().Wait();
            for (int i = 0; i < 100 && source.Position < source.FileSize; ++i) Pump(50);
            Pump(300);
            return source;
        }

        // The panel's controls and its message processor work on the thread that made them (the UI
        // thread): it runs their queued work while the test waits.
        private static void Pump(int nMilliseconds)
        {
            // The end time is taken from the wall clock. For example, Pump(300) runs about 30
            // rounds of DoEvents with a 10 ms sleep between them.
            var dtEnd = DateTime.UtcNow.AddMilliseconds(nMilliseconds);
            while (DateTime.UtcNow < dtEnd)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Each control type gets values that differ from its defaults, so a property lost on the
        /// way back shows up as a default value.
        /// </summary>
        [Fact]
        public void DesignWrittenByTheDesignerIsReadBackIntoTheSameControls()
        {
            var panel = DesignPanel((host, root) =>
            {
                // The bracketed expression is only checked to come back as the same text here; it
                // is not evaluated.
                Add<IPButton>(host, root, "btnSend", b => { b.Text = "Send"; b.Location = new Point(10, 5); b.OnClickSend = "!Say [txtName.Text]"; });
                Add<IPTextBox>(host, root, "txtName", t => { t.Text = "hello"; t.Location = new Point(10, 40); });
                Add<IPTrackBar>(host, root, "tbLevel", t => { t.Maximum = 20; t.Value = 7; t.Location = new Point(10, 80); });
                Add<IPGauge>(host, root, "gauge1", g => { g.Value = 42; g.Location = new Point(150, 5); });
            });

            var button = Find<IPButton>(panel, "btnSend");
            Assert.Equal(("Send", new Point(10, 5), "!Say [txtName.Text]"), (button.Text, button.Location, button.OnClickSend));
            Assert.Equal(("hello", new Point(10, 40)), (Find<IPTextBox>(panel, "txtName").Text, Find<IPTextBox>(panel, "txtName").Location));
            Assert.Equal((20, 7), (Find<IPTrackBar>(panel, "tbLevel").Maximum, Find<IPTrackBar>(panel, "tbLevel").Value));
            Assert.Equal(42f, Find<IPGauge>(panel, "gauge1").Value);
            // Four siblings under the button's parent shows that no control was doubled or added
            // while the design was read back.
            Assert.Equal(4, button.Parent.Controls.Count);
        }

        [Fact]
        public void DeviceSetsAndGetsAControlValueThroughTheSource()
        {
            var panel = DesignPanel((host, root) => Add<IPTextBox>(host, root, "txtName", t => t.Text = "old"));

            // The SET line must be applied before the GET line is answered. The reply then carries
            // the new value, "abc", and not "old".
            var source = Connect(panel, "{UI|SET|txtName.Text=abc}\r\n{UI|GET|txtName.Text}\r\n");

            Assert.Equal("abc", Find<IPTextBox>(panel, "txtName").Text);
            // Trim removes whatever line ending or whitespace surrounds the reply before it is
            // compared.
            Assert.Equal("!txtName.Text abc", source.Text.Trim());
        }

        // The built message goes to the source in one write, so a message-based connection (MQTT)
        // carries it as one message.
        [Fact]
        public void ButtonSendsItsMessageBuiltFromTheExpressionInOneWrite()
        {
            var panel = DesignPanel((host, root) =>
            {
                Add<IPTextBox>(host, root, "txtName", t => t.Text = "abc");
                // The verbatim string holds the characters backslash r backslash n, and the
                // expected write ends in a real CR LF. With txtName holding "abc", the two
                // expressions give ABC and 3, so the message is "!Say ABC 3" followed by CR LF.
                Add<IPButton>(host, root, "btnSend", b => b.OnClickSend = @"!Say [txtName.Text.ToUpper()] [txtName.TextLength]\r\n");
            });
            // An empty replay leaves the button's click as the only thing that writes to the
            // source.
            var source = Connect(panel, "");

            Find<IPButton>(panel, "btnSend").PerformClick();

            // Comparing against a one-element array checks the message text and also that exactly
            // one Write call was made.
            Assert.Equal(new[] { "!Say ABC 3\r\n" }, source.Writes);
        }

        [Fact]
        public void SavedPanelComesBackWithItsDesignAndValues()
        {
            var panel = DesignPanel((host, root) => Add<IPTextBox>(host, root, "txtName", t => t.Text = "designed"));
            // The value typed after the design was saved must be the one that comes back, so
            // SaveState has to store current values and not only the design.
            Find<IPTextBox>(panel, "txtName").Text = "typed";
            var xdSaved = new System.Xml.XmlDocument();
            // A writer from AppendChild commits its content to the document only when it is
            // closed, which is why it is disposed before the document is read.
            using (var xw = xdSaved.CreateNavigator().AppendChild())
            {
                // The wrapper element becomes DocumentElement, which is what LoadState is then
                // given.
                xw.WriteStartElement("visualizer");
                panel.SaveState(xw, false);
                xw.WriteEndElement();
            }

            // The reopened panel has no PanelSite and no designer surface, so it is built only
            // from the saved XML.
            var reopened = new ccInterfacePanel();
            reopened.LoadState(xdSaved.DocumentElement);

            Assert.Equal("typed", Find<IPTextBox>(reopened, "txtName").Text);
        }

        [Fact]
        public void UndoOfAPropertyEditInTheDesignerRestoresTheOldValue()
        {
            var surface = DesignSurface(new ccInterfacePanel());
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            var label = Add<Label>(host, (Control)host.RootComponent, "label1", l => l.Text = "old");
            // Undo is switched on only after the label exists, so the step being undone is the
            // Text edit.
            surface.UndoEngine.Enabled = true;

            // The property window sets the value, then sends its own change notice.
            var pdText = TypeDescriptor.GetProperties(label)["Text"];
            // Both the SetValue and the explicit notice below reach the undo engine, yet a single
            // Undo must still bring back "old".
            pdText.SetValue(label, "new");
            ((IComponentChangeService)surface.GetService(typeof(IComponentChangeService))).OnComponentChanged(label, pdText, "old", "new");
            ((IMenuCommandService)surface.GetService(typeof(IMenuCommandService))).GlobalInvoke(StandardCommands.Undo);

            Assert.Equal("old", label.Text);
        }

        [Fact]
        public void ControlAddedInTheDesignerUndoneAndRedoneIsBackOnThePanel()
        {
            // A fresh panel gives an empty root, so the label picked from the toolbox is its only
            // component.
            var surface = DesignSurface(new ccInterfacePanel());
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            var menu = (IMenuCommandService)surface.GetService(typeof(IMenuCommandService));
            surface.UndoEngine.Enabled = true;

            // As a double click on the toolbox's Label does.
            ((IToolboxUser)host.GetDesigner(host.RootComponent)).ToolPicked(new ToolboxItemWithInitialization<Label>("Common", l => l.AutoSize = true));
            menu.GlobalInvoke(StandardCommands.Undo);
            // The name Label1 comes from NameCreationService. After Undo the component is no
            // longer in the container.
            Assert.Null(host.Container.Components["Label1"]);
            menu.GlobalInvoke(StandardCommands.Redo);

            // Redo must bring back the label's parent as well, not just the component itself.
            Assert.Same(host.RootComponent, ((Control)host.Container.Components["Label1"]).Parent);
        }

        // The text form the design keeps of a message ending, with a backslash in it.
        [Fact]
        public void MessageEndingKeepsItsBackslashThroughItsTextForm()
        {
            // The example value is three characters: a backslash, CR and LF. Its text form is the
            // six characters backslash backslash backslash r backslash n, and reading that form
            // back gives the original three characters.
            var conv = TypeDescriptor.GetProperties(typeof(IPControlLibrary.Protocols.Text.TextCommandManager))["EndOfMessage"].Converter;
            Assert.Equal(@"\\\r\n", conv.ConvertToInvariantString("\\\r\n"));
            Assert.Equal("\\\r\n", conv.ConvertFromInvariantString(@"\\\r\n"));
        }
    }
}
