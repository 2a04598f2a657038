/*
 * Keeps named settings values as item elements under one in-memory XElement root and writes that
 * root to a container part on Save. Load copies an existing xml part into the root, while Create
 * starts empty, so a Save after Create replaces what was stored with only the values set since.
 * Every typed TryGet reads the item's text through TryParse, which turns a missing item or a parse
 * failure into false and leaves the caller's ref value as it was. The GetOrDefault methods rely on
 * that to hand back their default. SetSecure and GetOrDefaultSecure add a salted AES layer with a
 * password-derived key on top of the string value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Named values of one store, kept as &lt;item name="..."&gt; elements in an xml part.
	/// </summary>
	internal class ItemSettings : IItemSettingsWriter
	{
		/// <summary>
		/// The only copy of the values. Set changes it in memory, and nothing reaches the container
		/// until Save.
		/// </summary>
		private readonly XElement m_Root;
		private readonly StoreContainer m_Container;
		private readonly string m_strName;
		private readonly PersistentScopeSelection m_Scope;

		private ItemSettings(XElement Root, StoreContainer Container, string strName, PersistentScopeSelection Scope)
		{
			m_Root = Root;
			m_Container = Container;
			m_strName = strName;
			m_Scope = Scope;
		}

		/// <summary>
		/// Settings read from the store; a missing part gives empty settings.
		/// </summary>
		public static ItemSettings Load(StoreContainer Container, string strName, PersistentScopeSelection Scope)
		{
			var Document = Container.FindXmlDocument(strName, Scope);
			// The XmlDocument is re-parsed from its OuterXml, so the root keeps the stored
			// document's element name and later edits do not touch that document.
			var Root = Document == null ? new XElement("settings") : XElement.Parse(Document.OuterXml);
			return new ItemSettings(Root, Container, strName, Scope);
		}

		/// <summary>
		/// Settings that replace the stored ones when saved.
		/// </summary>
		public static ItemSettings Create(StoreContainer Container, string strName, PersistentScopeSelection Scope)
		{
			return new ItemSettings(new XElement("settings"), Container, strName, Scope);
		}

		public void Save()
		{
			// The part stream is disposed right after the root is written.
			using (var s = m_Container.CreatePartStream(m_Container.Path.CreateXmlPartUri(m_strName), MediaTypeNames.Text.Xml, m_Scope))
				m_Root.Save(s);
		}

		/// <summary>
		/// Names compare exactly, and only the first matching item is returned.
		/// </summary>
		private XElement Find(string strName) => m_Root.Elements("item").FirstOrDefault(x => (string)x.Attribute("name") == strName);

		private void Put(string strName, object Content)
		{
			// Removing before adding keeps one item per name for values written here. A rewritten
			// item moves to the end of the root.
			Find(strName)?.Remove();
			m_Root.Add(new XElement("item", new XAttribute("name", strName), Content));
		}

		/// <summary>
		/// Only FormatException and OverflowException become false; other exceptions from Parse
		/// reach the caller. Example: GetOrDefault("n", 5) on an item holding "abc" makes
		/// XmlConvert.ToInt32 throw FormatException, TryParse returns false and 5 comes back
		/// unchanged.
		/// </summary>
		private bool TryParse<T>(string strName, Func<string, T> Parse, ref T Value)
		{
			var Item = Find(strName);
			if (Item == null)
				return false;
			try
			{
				Value = Parse(Item.Value);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		#region Reader
		public bool TryGet(string strName, ref string strValue) => TryParse(strName, s => s, ref strValue);

		public bool TryGet(string strName, ref bool bValue) => TryParse(strName, XmlConvert.ToBoolean, ref bValue);

		public bool TryGet(string strName, ref int bValue) => TryParse(strName, XmlConvert.ToInt32, ref bValue);

		public bool TryGet(string strName, ref ushort uValue) => TryParse(strName, XmlConvert.ToUInt16, ref uValue);

		public bool TryGet(string strName, ref long uValue) => TryParse(strName, XmlConvert.ToInt64, ref uValue);

		public bool TryGet(string strName, ref TimeSpan tsValue) => TryParse(strName, XmlConvert.ToTimeSpan, ref tsValue);

		public bool TryGet(string strName, out XElement xeValue)
		{
			xeValue = Find(strName)?.Elements().FirstOrDefault();
			return xeValue != null;
		}

		/// <summary>
		/// The string passed to the lambda is ignored and the list is built from the item's v child
		/// elements, so an item with no v children gives an empty list and true.
		/// </summary>
		public bool TryGet(string strName, ref List<string> Values) => TryParse(strName, s => Find(strName).Elements("v").Select(x => x.Value).ToList(), ref Values);

		/// <summary>
		/// A v element that is not an integer throws FormatException inside the lambda, and the
		/// whole read returns false.
		/// </summary>
		public bool TryGet(string strName, ref List<int> Values) => TryParse(strName, s => Find(strName).Elements("v").Select(x => XmlConvert.ToInt32(x.Value)).ToList(), ref Values);

		public bool TryGet(string strName, ref Guid gId) => TryParse(strName, Guid.Parse, ref gId);

		/// <summary>
		/// A value that is not a valid URI of the given kind throws UriFormatException, which
		/// derives from FormatException and so gives false.
		/// </summary>
		public bool TryGet(string strName, UriKind kind, ref Uri uri) => TryParse(strName, s => new Uri(s, kind), ref uri);

		public bool TryGet<TEnum>(string strName, ref TEnum Default) where TEnum : struct
		{
			string strValue = null;
			// Enum.TryParse also accepts a numeric string. A name that does not parse leaves
			// Default as it was.
			if (TryGet(strName, ref strValue) && Enum.TryParse(strValue, out TEnum Value))
			{
				Default = Value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each GetOrDefault passes its default by ref into the matching TryGet, which overwrites
		/// it only on a successful parse.
		/// </summary>
		public string GetOrDefault(string strName, string strDefault)
		{
			TryGet(strName, ref strDefault);
			return strDefault;
		}

		public bool GetOrDefault(string strName, bool bDefault)
		{
			TryGet(strName, ref bDefault);
			return bDefault;
		}

		public int GetOrDefault(string strName, int nDefault)
		{
			TryGet(strName, ref nDefault);
			return nDefault;
		}

		public ushort GetOrDefault(string strName, ushort nDefault)
		{
			TryGet(strName, ref nDefault);
			return nDefault;
		}

		public long GetOrDefault(string strName, long nDefault)
		{
			TryGet(strName, ref nDefault);
			return nDefault;
		}

		public TimeSpan GetOrDefault(string strName, TimeSpan tsDefault)
		{
			TryGet(strName, ref tsDefault);
			return tsDefault;
		}

		public TEnum GetOrDefault<TEnum>(string strName, TEnum Default) where TEnum : struct
		{
			TryGet(strName, ref Default);
			return Default;
		}

		/// <summary>
		/// A value that does not decrypt with the password gives the default.
		/// </summary>
		public string GetOrDefaultSecure(string strName, string strDefault, string strPassword)
		{
			string strStored = null;
			if (!TryGet(strName, ref strStored))
				return strDefault;
			try
			{
				// A stored value that is not base64 throws FormatException here and the default is
				// returned.
				var Data = Convert.FromBase64String(strStored);
				// The first SaltLength bytes rebuild the key and IV that SetSecure used, and the
				// remaining bytes are decrypted.
				using (var aes = CreateCipher(strPassword, Data.Take(SaltLength).ToArray()))
				using (var dec = aes.CreateDecryptor())
					return Encoding.UTF8.GetString(dec.TransformFinalBlock(Data, SaltLength, Data.Length - SaltLength));
			}
			catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
			{
				// A wrong password or damaged data usually fails as a CryptographicException and
				// also yields the default.
				return strDefault;
			}
		}
		#endregion

		#region Writer
		public void Set(string strName, string strValue) => Put(strName, strValue);

		public void Set(string strName, bool Value) => Put(strName, XmlConvert.ToString(Value));

		public void Set(string strName, int Value) => Put(strName, XmlConvert.ToString(Value));

		public void Set(string strName, long Value) => Put(strName, XmlConvert.ToString(Value));

		public void Set(string strName, Guid gId) => Put(strName, gId.ToString());

		public void Set(string strName, Uri uri) => Put(strName, uri?.OriginalString);

		/// <summary>
		/// new XElement copies the given element, so later changes to the caller's element do not
		/// alter the stored value. A null stores an empty item.
		/// </summary>
		public void Set(string strName, XElement xeValue) => Put(strName, xeValue == null ? null : new XElement(xeValue));

		/// <summary>
		/// The values are materialized before Put, and each becomes one v child element.
		/// </summary>
		public void Set(string strName, IEnumerable<string> Values) => Put(strName, Values.Select(x => new XElement("v", x)).ToList());

		public void Set(string strName, IEnumerable<int> Values) => Put(strName, Values.Select(x => new XElement("v", XmlConvert.ToString(x))).ToList());

		public void Set(string strName, TimeSpan Value) => Put(strName, XmlConvert.ToString(Value));

		/// <summary>
		/// Stored as base64 of a random salt followed by the AES encryption of the value, with the
		/// key derived from the password and the salt.
		/// </summary>
		public void SetSecure(string strName, string strValue, string strPassword)
		{
			// A fresh random salt on every call means the same value and password give a different
			// stored string each time.
			var Salt = new byte[SaltLength];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(Salt);
			// Example: "hi" is 2 UTF-8 bytes, padded by AES to one 16-byte block. With the 16-byte
			// salt that makes 32 bytes, stored as 44 base64 characters.
			var Plain = Encoding.UTF8.GetBytes(strValue ?? string.Empty);
			using (var aes = CreateCipher(strPassword, Salt))
			using (var enc = aes.CreateEncryptor())
				Put(strName, Convert.ToBase64String(Salt.Concat(enc.TransformFinalBlock(Plain, 0, Plain.Length)).ToArray()));
		}

		/// <summary>
		/// Shared by SetSecure and GetOrDefaultSecure. Changing it makes values written before
		/// unreadable.
		/// </summary>
		private const int SaltLength = 16;

		private static Aes CreateCipher(string strPassword, byte[] Salt)
		{
			var aes = Aes.Create();
			// A null password is treated as empty. Key and IV both come from one PBKDF2 stream
			// with 10000 iterations, so they depend only on the password and the salt.
			using (var kdf = new Rfc2898DeriveBytes(strPassword ?? string.Empty, Salt, 10000))
			{
				aes.Key = kdf.GetBytes(32);
				// Read after the 32-byte key, so these 16 bytes differ from the key. The two
				// GetBytes calls must stay in this order for writing and reading to match.
				aes.IV = kdf.GetBytes(16);
			}
			return aes;
		}
		#endregion
	}
}
