using System;
using System.Collections.Generic;

namespace ZENVAREL.Documentation
{
	/// <summary>
	/// Documentation for the application and its plugins: code samples and help pages, each
	/// found by a context (e.g. "BraceProtocol", "Plotting") and an id within it.
	/// </summary>
	public interface IDocProvider
	{
		/// <summary>Adds a documentation document (see DocProvider for its form).</summary>
		void AddDocumentationContent(string strDocumentation);

		/// <summary>The distinct values given for the named filter, e.g. "Embedded Library".</summary>
		IEnumerable<string> GetFilterValues(string strFilterName);

		/// <summary>The items of a context that have sample content, in document order.</summary>
		IEnumerable<DocItem> GetItems(string strContext);

		/// <summary>An item's sample content, or null. oItem, when given, fills the {Name} field.</summary>
		string GetContent(string strContext, string strId, object oItem);

		/// <summary>An item's help page, or null.</summary>
		Uri GetUri(string strContext, string strId);

		/// <summary>Opens an item's help page in the web browser; strSource says where from.</summary>
		void ShowHelp(string strContext, string strId, string strSource);
	}
}
