/*
 * Named, Id-keyed wrapper around one missive that reads and writes itself as XML attributes plus
 * an optional data element. A new instance gets a fresh GUID Id unless one is given. Names set
 * through Name must match the allowed pattern.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Storage
{
	public class MonkeyMissiveStore
	{
		public const string ValidNameDescription = "Names must be one or more letters, numbers, _, - or spaces";

		private static Regex m_reValidName = new Regex(@"^[a-zA-Z0-9_ -]+$");

		private string m_strName;

		public MonkeyMissiveStore()
		{
			Id = Guid.NewGuid().ToString();
		}

		public MonkeyMissiveStore(string strId)
		{
			if (string.IsNullOrEmpty(strId))
			{
				throw new ArgumentNullException(nameof(strId));
			}

			Id = strId;
		}

		public MonkeyMissiveStore(XmlNode xnMissiveStore)
		{
			Id = xnMissiveStore.Attributes["id"].Value;
			// The name goes straight into the field, so a loaded name skips the Name pattern
			// check.
			m_strName = xnMissiveStore.Attributes["name"].Value;

			var xn = xnMissiveStore.SelectSingleNode("data");
			// Without a data element the store gets an empty missive, so Missive is not null after
			// loading.
			if (xn != null)
			{
				var xe = XElement.Load(xn.CreateNavigator().ReadSubtree());
				Missive = new MonkeyMissive(xe);
			}
			else
			{
				Missive = new MonkeyMissive();
			}
		}

		public void Save(XmlWriter xwContainer)
		{
			xwContainer.WriteAttributeString("id", Id);
			xwContainer.WriteAttributeString("name", Name);
					
			if (Missive != null)
			{
				var xe = new XElement("data");
				Missive.Save(xe);
				xe.WriteTo(xwContainer);
			}
		}

		public string Id { get; }
		public string Name
		{
			get => m_strName;
			set
			{
				if (IsValidName(value))
				{
					m_strName = value;
				}
				else
				{
					throw new ArgumentException("'" + value + "' is not a valid name. Names must be one or more letters, numbers, _, - or spaces.");
				}
			}
		}
		public MonkeyMissive Missive { get; set; }

		public static bool IsValidName(string strTestName)
		{
			// The name needs one or more of the listed characters; an empty string fails, and null
			// throws from Regex.IsMatch.
			return m_reValidName.IsMatch(strTestName);
		}

		public override string ToString()
		{
			return m_strName;
		}
	}
}
