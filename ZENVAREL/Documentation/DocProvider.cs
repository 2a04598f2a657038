using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using ZENVAREL.Shell;

namespace ZENVAREL.Documentation
{
	/// <summary>
	/// Documentation from XML documents of the form
	/// <code>
	/// &lt;documentation context="BraceProtocol"&gt;
	///   &lt;filter name="Embedded Library"&gt;EvbeRex&lt;/filter&gt;
	///   &lt;item id="..." label="..." group="..." uri="{DocBase}reference/page/"&gt;sample code&lt;/item&gt;
	/// &lt;/documentation&gt;
	/// </code>
	/// An item's context is that of its document. In the uri and the content, {Template} fields
	/// are replaced by the values given with AddTemplate; in the content {Name} is replaced by the
	/// Name of the object asked about. Help for an id with no page opens the "DocBase" page.
	/// </summary>
	public class DocProvider : IDocProvider
	{
		private readonly Dictionary<string, string> m_Templates = new Dictionary<string, string>();
		private readonly List<XElement> m_Documents = new List<XElement>();

		public void AddTemplate(string strName, string strValue)
		{
			m_Templates[strName] = strValue;
		}

		public void AddDocumentationContent(string strDocumentation)
		{
			m_Documents.Add(XElement.Parse(strDocumentation));
		}

		public IEnumerable<string> GetFilterValues(string strFilterName)
		{
			return m_Documents.SelectMany(d => d.Descendants("filter"))
				.Where(f => (string)f.Attribute("name") == strFilterName)
				.Select(f => f.Value.Trim()).Distinct().ToList();
		}

		public IEnumerable<DocItem> GetItems(string strContext)
		{
			return ItemsOf(strContext).Where(i => !string.IsNullOrWhiteSpace(i.Value))
				.Select(i => new DocItem((string)i.Attribute("id"), (string)i.Attribute("label") ?? (string)i.Attribute("id"), (string)i.Attribute("group")))
				.ToList();
		}

		public string GetContent(string strContext, string strId, object oItem)
		{
			XElement Item = Find(strContext, strId);
			if (Item == null || string.IsNullOrWhiteSpace(Item.Value))
				return null;

			string strContent = Expand(Item.Value.Trim('\r', '\n'));
			if (oItem != null)
				strContent = strContent.Replace("{Name}", TypeDescriptor.GetProperties(oItem)["Name"]?.GetValue(oItem) as string ?? string.Empty);
			return strContent;
		}

		public Uri GetUri(string strContext, string strId)
		{
			string strUri = (string)Find(strContext, strId)?.Attribute("uri");
			return !string.IsNullOrEmpty(strUri) && Uri.TryCreate(Expand(strUri), UriKind.Absolute, out Uri Page) ? Page : null;
		}

		public void ShowHelp(string strContext, string strId, string strSource)
		{
			Uri Page = GetUri(strContext, strId);
			if (Page == null && m_Templates.TryGetValue("DocBase", out string strBase))
				Uri.TryCreate(strBase, UriKind.Absolute, out Page);
			if (Page != null)
				WebBrowser.ShowUrl(Page, strSource);
		}

		private IEnumerable<XElement> ItemsOf(string strContext)
		{
			return m_Documents.Where(d => (string)d.Attribute("context") == strContext).SelectMany(d => d.Elements("item"));
		}

		private XElement Find(string strContext, string strId)
		{
			return ItemsOf(strContext).FirstOrDefault(i => (string)i.Attribute("id") == strId);
		}

		private string Expand(string strText)
		{
			foreach (KeyValuePair<string, string> Template in m_Templates)
				strText = strText.Replace("{" + Template.Key + "}", Template.Value);
			return strText;
		}
	}
}
