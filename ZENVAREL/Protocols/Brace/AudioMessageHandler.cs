using System;
using System.Threading;
using System.Threading.Tasks;
using ZENVAREL.Protocols.DataTypes;
using ZENVAREL.Services;

namespace ZENVAREL.Protocols.Brace
{
    /// <summary>
    ///   Handler for messages prefixed with AUDIO, which allows audio and text-to-speech commands on the host
    /// </summary>
    [MLPTextMessageHandler]
    public class AudioMessageHandler : MessageHandler, IMLPTextMessageHandler
    {
        /// <summary>
        /// Captured at construction so clips and speech run on the synchronization context of the
        /// creating thread, normally the UI thread.
        /// </summary>
        readonly TaskScheduler m_Scheduler;

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioMessageHandler"/> class.
        /// </summary>
        public AudioMessageHandler()
            : base("AUDIO")
        {
            // Throws if the current thread has no synchronization context, so this handler must be
            // created on a thread that has one.
            m_Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// Processes the specified AUDIO message, which may result in a sound being played or text being spoken.
        /// </summary>
        /// <param name="Message">The message to process.</param>
        /// <param name="DataContext">The data context additional parameters needed to process this message, including where to forward the result.</param>
        public void Process(MLPTextMessage Message, IDataContext DataContext)
        {
            // Unknown AUDIO commands are ignored silently.
            if (Message.CommandIs("SPK"))
            {
                ProcessSpeakCommand( Message, DataContext );
                return;
            }
            else if ( Message.CommandIs( "STP" ) )
            {
                ProcessStopCommand( Message, DataContext );
            }
            else if ( Message.CommandIs( "PLA" ) )
            {
                ProcessPlayCommand( Message, DataContext );
            }
        }

        void ProcessSpeakCommand( MLPTextMessage message, IDataContext dataContext)
        {
            var tts = AppServices.GetService<ITextToSpeechCommands>();
            var strMessage = message.Data;
            
            if ( tts != null )
            {
                DoOnUIThread( () => tts.Speak( strMessage ) );
            }
        }

        void ProcessStopCommand( MLPTextMessage message, IDataContext dataContext )
        {
            var tts = AppServices.GetService<ITextToSpeechCommands>();
            var AudioLib = AppServices.GetService<IAudioLibraryCommands>();
            var strMessage = message.Data;

            if ( tts != null )
            {
                // Audio clips are stopped only when the text-to-speech service exists; AudioLib is
                // not null-checked here.
                DoOnUIThread( () => 
                {
                    tts.Stop();
                    AudioLib.Stop();
                });
            }
        }

        void ProcessPlayCommand( MLPTextMessage message, IDataContext dataContext )
        {
            var AudioLib = AppServices.GetService<IAudioLibraryCommands>();
            var strName = message.Data;

            if ( AudioLib != null )
            {
                DoOnUIThread( () => AudioLib.PlayClip( strName ) );
            }
        }

        // Text to speech is slow, perform it on the UI thread to prevent slowing down this thread.
        // If we wanted to have clip cues in a background thread, that case doesn't work with this logic.
        void DoOnUIThread( Action fn )
        {
            // Fire and forget: the task isn't awaited, so an exception thrown by fn never reaches
            // this message's caller.
            var task = Task.Factory.StartNew( fn, CancellationToken.None, TaskCreationOptions.PreferFairness, m_Scheduler );      
        }
    }
}
