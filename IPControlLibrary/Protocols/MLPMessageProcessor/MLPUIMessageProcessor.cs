/*
 * A component that, once placed on a site, gets an ISerialSourceProvider from that site, follows
 * the provider's SourceChanged event and registers itself as the IUICommandHandler on the current
 * SerialSource's DataDestinations so that incoming commands reach it. Each command handler queues
 * its work on a TaskScheduler captured when the component was built, then checks disposal, design
 * mode and the channel before it reads or writes named values through the site's
 * ControlValueService. Get blocks its caller until that queued work finishes, while the other
 * handlers return at once. Value and conversion errors go to the site's IErrorReporter when one is
 * present.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Threading;
using ZENVAREL.Controls;
using ZENVAREL.Protocols;
using IPControlLibrary.Components.MessageLibrary;
using IPControlLibrary.Controls;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using NLog;
using System.Threading.Tasks;

namespace IPControlLibrary.Protocols.MLPMessageProcessor
{
    [Category("Communications")]
    [ToolboxBitmap(typeof(MLPUIMessageProcessor), "MLPMessageProcessor.png")]
    public class MLPUIMessageProcessor : Component, IUICommandHandler
    {
        /// <summary>
        /// Set at the start of Dispose; attach, error reporting and every queued handler body check
        /// it, so work queued before disposal does nothing if it runs afterwards.
        /// </summary>
        private bool m_bIsDisposed;

        /// <summary>
        /// Held so that its SourceChanged handler can be unhooked when the site is replaced.
        /// </summary>
        private ISerialSourceProvider m_SourceProvider;
        /// <summary>
        /// Source this component is registered with, or null when detached; AttachSerialChannel and
        /// DetachSerialConnection keep the registration and this field in step.
        /// </summary>
        private SerialSource m_CurrentSource;
        /// <summary>
        /// Used only by SendLibraryMessage; when null, that handler shows an error instead of
        /// sending.
        /// </summary>
        private IMessageLibrary m_MessageLibrary;
        /// <summary>
        /// Every handler body runs on this scheduler, so value-service and error-reporter calls
        /// happen on the constructing thread's context; FromCurrentSynchronizationContext throws if
        /// that thread has no SynchronizationContext.
        /// </summary>
        private readonly TaskScheduler m_Scheduler;

        private IContainer components;

        [Description("The library to use for responding to cmd messages")]
        [Category("Communications")]
        [DefaultValue(null)]
        public IMessageLibrary Library
        {
            get
            {
                return m_MessageLibrary;
            }
            set
            {
                m_MessageLibrary = value;
            }
        }

        /// <summary>
        /// MatchingChannel compares this with each command's channel, treating null and empty as
        /// the same.
        /// </summary>
        [Description("The channel name to filter messages for processing")]
        [Category("Communications")]
        [DefaultValue("")]
        public string ChannelName { get; set; }

        /// <summary>
        /// Hidden from the property grid and not serialized; it only changes the wording of the
        /// missing-library error in SendLibraryMessage.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Automatic { get; set; }

        [Description("Format to use when responding to GET commands")]
        [Category("Communications")]
        [DefaultValue(typeof(ResponseFormat), "BangProtocol")]
        public ResponseFormat ResponseFormat { get; set; } = ResponseFormat.BangProtocol;

        public MLPUIMessageProcessor()
        {
            InitializeComponent();
            m_Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// Calls container.Add directly, so container must not be null.
        /// </summary>
        public MLPUIMessageProcessor(IContainer container, string strName)
        {
            InitializeComponent();
            container.Add(this, strName);
            m_Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_bIsDisposed = true;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override ISite Site
        {
            get { return base.Site; }
            // The old provider is unhooked and the current registration dropped before base.Site
            // changes, because the new site may supply a different provider or none.
            set
            {
                // turn off notifications for these source providers
                if (m_SourceProvider != null)
                {
                    m_SourceProvider.SourceChanged -= SourceProvider_SourceChanged;
                    m_SourceProvider = null;
                }

                // also clear out listener, since site may change
                DetachSerialConnection();

                base.Site = value;

                // determine if service provider is enumerating components
                if (base.Site != null)
                {
                    // GetService resolves through base.Site, so this lookup only works after the
                    // assignment above.
                    m_SourceProvider = GetService(typeof (ISerialSourceProvider)) as ISerialSourceProvider;
                    if (m_SourceProvider != null)
                    {
                        m_SourceProvider.SourceChanged += SourceProvider_SourceChanged;

                        // Registers right away with the provider's existing source instead of
                        // waiting for the next SourceChanged.
                        AttachSerialChannel(m_SourceProvider.Source);
                    }
                }
            }
        }

        private void SourceProvider_SourceChanged(object sender, SerialSourceEventArgs e)
        {
            AttachSerialChannel(e.Source);
        }

        private void Provider_SourceAttached(object sender, SerialSourceEventArgs e)
        {
            AttachSerialChannel(e.Source);
        }

        private void Provider_SourceDetached(object sender, EventArgs e)
        {
            DetachSerialConnection();
        }

        /// <summary>
        /// A null Source leaves the component detached; after disposal the field is still set, but
        /// no registration is made.
        /// </summary>
        private void AttachSerialChannel(SerialSource Source)
        {
            // first make sure any connection is closed before opening a new one
            if (m_CurrentSource != null)
            {
                DetachSerialConnection();
            }

            m_CurrentSource = Source;

            if (m_CurrentSource != null && !m_bIsDisposed)
            {
                // Register ourselves with the serial port to receive commands.
                m_CurrentSource.DataDestinations.Register<IUICommandHandler>(this, null);
            }
        }

        private void DetachSerialConnection()
        {
            if (m_CurrentSource != null)
            {
                // Deregister ourselves with the serial port to NOT receive commands.
                m_CurrentSource.DataDestinations.RemoveAllInterfaces(this);

                // Clearing the field makes a second call do nothing.
                m_CurrentSource = null;
            }
        }

        /// <summary>
        /// Reads Site directly, so the component must still be sited; with no IErrorReporter
        /// service the message is dropped.
        /// </summary>
        private void ReportError(string strMessage)
        {
            if (!m_bIsDisposed)
            {
                // report error to user, if protocol supports doing so
                var service = Site.GetService(typeof(IErrorReporter)) as IErrorReporter;
                if (service != null)
                {
                    service.ShowError(strMessage);
                }
            }
        }

        /// <summary>
        /// Queued without waiting, so the caller returns before the value is written; for example "
        /// [A.B] " trims to "[A.B]" and is evaluated against NamedValues, while any text not
        /// wrapped in brackets is stored as given.
        /// </summary>
        void IUICommandHandler.Set(IDataContext Context, string strChannel, string strName, string strValue)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (!m_bIsDisposed && MatchingChannel(strChannel) && !DesignMode)
                    {
                        var valueSvc = Site?.GetService<ControlValueService>();
                        if (valueSvc == null)
                        {
                            throw new NullReferenceException("ValueService");
                        }

                        // determine if this is an expression, then attempt to evaluate it
                        var strInput = strValue.Trim();
                        // Only this bracket test uses the trimmed text; the else branch stores the
                        // original strValue, leading and trailing whitespace included.
                        if (strInput.StartsWith("[") && strInput.EndsWith("]"))
                        {
                            var expressionEvaluator = Site?.GetService<IExpressionEvaluator>();
                            if (expressionEvaluator == null)
                            {
                                throw new NullReferenceException("ExpressionEngine");
                            }

                            // attempt to evaluate this expression
                            var value = expressionEvaluator.Evaluate(strInput, valueSvc.NamedValues);

                            valueSvc.SetValue(strName, value);
                        }
                        else
                        {
                            valueSvc.SetValue(strName, strValue);
                        }
                    }
                }
                catch (InvalidAssignmentException exc)
                {
                    // InvalidAssignmentException carries PropertyType, so the message names the
                    // type the text could not be converted to.
                    ReportError($"Couldn't convert {strValue} to {exc.PropertyType}");
                }
                catch (ValueException exc)
                {
                    ReportError(exc.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler);
        }

        /// <summary>
        /// Applies the pairs in order without evaluating expressions; because the catch is outside
        /// the loop, a failing pair stops the loop and leaves the earlier pairs already applied.
        /// </summary>
        void IUICommandHandler.Set(IDataContext Context, string strChannel, System.Collections.Generic.IEnumerable<Tuple<string, string>> Data)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (!m_bIsDisposed && MatchingChannel(strChannel) && !DesignMode)
                    {
                        // Component.GetService returns null when the component is unsited, which
                        // leads to the warning branch rather than an exception.
                        var valueSvc =
                            (ControlValueService) GetService(typeof (ControlValueService));
                        if (valueSvc != null)
                        {
                            // take eachof the variable assignments
                            foreach (var t in Data)
                            {
                                valueSvc.SetValue(t.Item1, t.Item2);
                            }
                        }
                        else
                        {
                            // should never happen now that ControlValueService lives in the MLPUI and is created by default
                            // but... just in case...
                            LogManager.GetCurrentClassLogger()
                                .Warn($"Value service is null, Site null {Site == null}");
                        }
                    }
                }
                catch (Exception exc) when (exc is ValueException || exc is InvalidAssignmentException)
                {
                    ReportError(exc.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler);
        }

        string IUICommandHandler.Get(IDataContext Context, ref string strChannel, string strName, string strFormat)
        {
            // A lambda cannot capture a ref parameter, so the channel is copied to a local for the
            // queued work.
            var strUIChannel = strChannel;

            var task = Task.Factory.StartNew(() =>
            {
                if (!m_bIsDisposed && !DesignMode && MatchingChannel(strUIChannel))
                {
                    try
                    {
                        var micApp = (ControlValueService) GetService(typeof (ControlValueService));
                        var value = micApp.GetValue(strName, strFormat);

                        // The reply carries this component's own ChannelName, which is handed back
                        // to the caller through strChannel.
                        return new Tuple<string, string>(value,  ChannelName);
                    }
                    catch (ValueException exc)
                    {
                        ReportError(exc.Message);
                    }
                }

                return null;
            }, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler);

            // wait in this thread for the result
            task.Wait();

            // Null means the request was skipped (disposed, design mode or another channel) or
            // raised a ValueException; strChannel is then left as passed in.
            if (task.Result == null)
            {
                return null;
            }
            else
            {
                strChannel = task.Result.Item2;
                return task.Result.Item1;
            }
        }

        /// <summary>
        /// With a library set, SendHelper.Send handles the command together with the site;
        /// otherwise an error asking for the Library property to be set is shown.
        /// </summary>
        void IUICommandHandler.SendLibraryMessage(IDataContext Context, string strChannel, string strCommand)
        {
            Task.Factory.StartNew(() =>
            {
                if (!m_bIsDisposed && MatchingChannel(strChannel) && !DesignMode)
                {
                    if (m_MessageLibrary != null)
                    {
                        SendHelper.Send(strCommand, m_MessageLibrary, Site);
                    }
                    else
                    {
                        string strMessage;
                        // Automatic picks wording that asks for a processor to be added to the
                        // panel; the other wording names this component through Site.Name.
                        if (Automatic)
                        {
                            strMessage =
                                "Error sending: Add a MLPMessageProcessor to your interface panel and set its Library property to a MessageLibrary.";
                        }
                        else
                        {
                            strMessage = "Error sending: no library for " + Site.Name +
                                         ". Set its Library property to a MessageLibrary.";
                        }

                        SendHelper.ShowError(Site, strMessage);
                    }
                }
            }, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler);
        }

        /// <summary>
        /// Unlike Set, the whole trimmed command goes to Execute whether or not it is bracketed,
        /// and nothing is stored under a name here; EvaluationException is reported as well.
        /// </summary>
        void IUICommandHandler.ExecuteCommand(IDataContext Context, string strChannel, string strCommand)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (!m_bIsDisposed && MatchingChannel(strChannel) && !DesignMode)
                    {
                        var valueSvc = Site?.GetService<ControlValueService>();
                        if (valueSvc == null)
                        {
                            throw new NullReferenceException("ControlValueService");
                        }

                        var expressionEvaluator = Site?.GetService<IExpressionEvaluator>();
                        if (expressionEvaluator == null)
                        {
                            throw new NullReferenceException("IExpressionEvaluator");
                        }

                        var strInput = strCommand.Trim();
                        expressionEvaluator.Execute(strInput, valueSvc.NamedValues);
                    }
                }
                catch (InvalidAssignmentException exc)
                {
                    ReportError($"Couldn't convert expression {strCommand} to {exc.PropertyType}");
                }
                catch (ValueException exc)
                {
                    ReportError(exc.Message);
                }
                catch (EvaluationException exc)
                {
                    ReportError(exc.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler);
        }

        /// <summary>
        /// Null and empty count as the same empty channel: a test value of null matches a
        /// ChannelName of "", while "A" and "a" do not match, because string.Equals is ordinal and
        /// case-sensitive.
        /// </summary>
        private bool MatchingChannel(string strTestChannel)
        {
            return string.IsNullOrEmpty(strTestChannel) && string.IsNullOrEmpty(ChannelName) ||
                   string.Equals(strTestChannel, ChannelName);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
