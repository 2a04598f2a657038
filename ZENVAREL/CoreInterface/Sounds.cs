/*
 * Plays the embedded "ReportSaved" sound. Its stream is loaded once, when the single static
 * instance is created, and that same stream is replayed on each call.
 */
using System.IO;
using System.Media;

using ZENVAREL.Properties;

namespace ZENVAREL.CoreInterface
{
    class Sounds
    {
        static Sounds s_Instance = new Sounds();

        Stream m_ReportSaved;

        protected Sounds()
        {
            m_ReportSaved = Resources.ResourceManager.GetStream("ReportSaved");
        }

        public static void PlayReportSaved()
        {
            Play(s_Instance.m_ReportSaved);
        }

        static void Play(Stream s)
        {
            // The stream is shared across every call, so it is rewound before each play.
            s.Seek(0, SeekOrigin.Begin);
            SoundPlayer player = new SoundPlayer(s);
            player.Play();
        }
    }
}
