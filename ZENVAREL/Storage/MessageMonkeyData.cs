/*
 * Visualizer state holding default line-delay and auto-scroll settings and a list of stored
 * missives keyed by Id, all written to and read back from XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	[VisualizerData("MonkeyData")]
	public class MessageMonkeyData : VisualizerData
	{
		public const string Id = "MonkeyData";
		public int DefaultLineDelay { get; set; } = 500;

		public bool DefaultAutoScroll { get; set; } = true;

		private readonly List<MonkeyMissiveStore> m_Missives = new List<MonkeyMissiveStore>();

		public MessageMonkeyData()
		{
		}

		public override string DataId => Id;

		public void Add(MonkeyMissiveStore NewMissive)
		{
			// Ids are compared ignoring case, so "abc" and "ABC" count as the same Id and the
			// second Add throws.
			var Existing = m_Missives.FirstOrDefault(x => string.Equals(x.Id, NewMissive.Id, System.StringComparison.OrdinalIgnoreCase));
			if (Existing != null)
			{
				throw new System.ArgumentException("Id already exists " + NewMissive.Id, nameof(NewMissive));
			}

			m_Missives.Add(NewMissive);
		}

		public void Remove(string strId)
		{
			// An unknown Id is ignored.
			var Missive = Find(strId);
			if (Missive != null)
			{
				m_Missives.Remove(Missive);
			}
		}

		public MonkeyMissiveStore Find(string strId)
		{
			var Missive = m_Missives.FirstOrDefault(x => System.String.Equals(x.Id, strId, System.StringComparison.OrdinalIgnoreCase));
			return Missive;
		}

		public IReadOnlyCollection<MonkeyMissiveStore> Missives => m_Missives;

		public override void SaveState(XmlWriter xmlContainer, bool bTemplate)
		{
			xmlContainer.WriteElementString("line-delay", XmlConvert.ToString(DefaultLineDelay));
			xmlContainer.WriteElementString("auto-scroll", XmlConvert.ToString(DefaultAutoScroll));

			// Each missive gets its own missive element under missives and writes its Id, name and
			// data into it.
			xmlContainer.WriteStartElement("missives");
			foreach (var Missive in m_Missives)
			{
				xmlContainer.WriteStartElement("missive");
				Missive.Save(xmlContainer);
				xmlContainer.WriteEndElement();
			}
			xmlContainer.WriteEndElement();
		}

		public override void LoadState(XmlNode xnContainer)
		{
			// Both setting elements are read without checks. Loaded missives are appended directly
			// to any already in the list, so Add's Id check does not run for them.
			DefaultLineDelay = XmlConvert.ToInt32(xnContainer["line-delay"].InnerText);
			DefaultAutoScroll = XmlConvert.ToBoolean(xnContainer["auto-scroll"].InnerText);

			foreach (XmlNode xn in xnContainer.SelectNodes("missives/missive"))
			{
				var Missive = new MonkeyMissiveStore(xn);
				m_Missives.Add(Missive);
			}
		}
	}
}
