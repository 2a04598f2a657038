// A stand-in for the PushoverClient library (not served for net48): Push POSTs a message form-urlencoded
// to the Pushover messages API and reads its JSON answer ({"status":1,...} or {"status":0,"errors":[...]}).
// The API address is the appSettings value "PushoverClient.ApiUrl" of the program's config file, read
// from the file at each push (so a changed setting counts at once), else Pushover's own.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace PushoverClient
{
    public enum Priority
    {
        Lowest = -2,
        Low = -1,
        Normal = 0,
        High = 1,
        Emergency = 2,
    }

    /// <summary>
    /// Pushover's sounds; the API names each by its lower-case name.
    /// </summary>
    public enum NotificationSound
    {
        Pushover, Bike, Bugle, CashRegister, Classical, Cosmic, Falling, Gamelan, Incoming, Intermission, Magic,
        Mechanical, PianoBar, Siren, SpaceAlarm, TugBoat, Alien, Climb, Persistent, Echo, UpDown, None, Vibrate,
    }

    [DataContract]
    public class PushResponse
    {
        /// <summary>
        /// 1 when the message was taken.
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }

        [DataMember(Name = "errors")]
        public List<string> Errors { get; set; }
    }

    public class Pushover
    {
        private const string DefaultApiUrl = "https://api.pushover.net/1/messages.json";
        private static readonly HttpClient m_Client = new HttpClient();

        private readonly string m_strAppKey;

        public Pushover(string strAppKey)
        {
            m_strAppKey = strAppKey;
        }

        public PushResponse Push(string strTitle, string strMessage, string strUserKey, string strDevice, Priority ePriority, DateTime? dtTimestamp, NotificationSound eSound)
        {
            var Fields = new Dictionary<string, string>
            {
                ["token"] = m_strAppKey,
                ["user"] = strUserKey,
                ["title"] = strTitle,
                ["message"] = strMessage,
                ["priority"] = ((int)ePriority).ToString(),
                ["sound"] = eSound.ToString().ToLowerInvariant(),
            };
            if (!string.IsNullOrEmpty(strDevice))
                Fields["device"] = strDevice;
            if (dtTimestamp.HasValue)
                Fields["timestamp"] = new DateTimeOffset(dtTimestamp.Value).ToUnixTimeSeconds().ToString();

            var Settings = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile },
                ConfigurationUserLevel.None).AppSettings.Settings;
            string strUrl = Settings["PushoverClient.ApiUrl"]?.Value ?? DefaultApiUrl;
            using (var Response = m_Client.PostAsync(strUrl, new FormUrlEncodedContent(Fields)).GetAwaiter().GetResult())
            {
                byte[] abyAnswer = Response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                PushResponse Result;
                try
                {
                    Result = (PushResponse)new DataContractJsonSerializer(typeof(PushResponse)).ReadObject(new MemoryStream(abyAnswer));
                }
                catch (SerializationException)
                {
                    // Not the API's JSON (a proxy's or server's error page): the HTTP status stands as the error.
                    Result = new PushResponse { Errors = new List<string> { $"{(int)Response.StatusCode} {Response.ReasonPhrase}" } };
                }
                Result.Errors = Result.Errors ?? new List<string>();
                return Result;
            }
        }
    }
}
