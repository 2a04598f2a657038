using System;
using System.Drawing;
using System.Xml;
using ZENVAREL.Factory;
using ZENVAREL.Project;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// A project's descriptive metadata, stored with the project's data as the
	/// "ZENVAREL.ProjectProperties" data store: the fields as elements of the default document
	/// and the preview as the image "PreviewImage". Legacy (.mlx) projects hold the same elements
	/// under their properties node, or as shared visualizer data (SaveState/LoadState).
	/// </summary>
	[CreationId("ZENVAREL.ProjectProperties")]
	public class ProjectProperties : VisualizerData, IProjectProperties
	{
		private const string c_strPreviewImageName = "PreviewImage";

		public ProjectProperties()
		{
		}

		public ProjectProperties(XmlNode xnSource)
		{
			Read(xnSource);
		}

		public Image PreviewImage { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string YouTubeId { get; set; }
		public string DocumentationLink { get; set; }
		public string RelativeCodePath { get; set; }
		public int SortOrder { get; set; }

		/// <summary>
		/// A copy of the preview image, for a control to own; null when there is none.
		/// </summary>
		public Image CreatePreviewImage()
		{
			return PreviewImage != null ? new Bitmap(PreviewImage) : null;
		}

		public Uri TryCreateYouTubeUrl()
		{
			return string.IsNullOrWhiteSpace(YouTubeId) ? null : new Uri("https://www.youtube.com/watch?v=" + Uri.EscapeDataString(YouTubeId.Trim()));
		}

		/// <summary>
		/// The documentation link, taken relative to uriHomePage when it is not absolute; null
		/// when there is none.
		/// </summary>
		public Uri TryCreateDocumentationUri(Uri uriHomePage)
		{
			if (string.IsNullOrWhiteSpace(DocumentationLink))
				return null;
			if (Uri.TryCreate(DocumentationLink, UriKind.Absolute, out Uri Absolute))
				return Absolute;
			return uriHomePage != null && Uri.TryCreate(uriHomePage, DocumentationLink, out Uri Relative) ? Relative : null;
		}

		public void Save(XmlWriter xwDestination)
		{
			xwDestination.WriteElementString("title", Title ?? string.Empty);
			xwDestination.WriteElementString("description", Description ?? string.Empty);
			xwDestination.WriteElementString("youtube-id", YouTubeId ?? string.Empty);
			xwDestination.WriteElementString("documentation-link", DocumentationLink ?? string.Empty);
			xwDestination.WriteElementString("relative-code-path", RelativeCodePath ?? string.Empty);
			xwDestination.WriteElementString("sort-order", XmlConvert.ToString(SortOrder));
		}

		public override string DataId => "ZENVAREL.ProjectProperties";

		public override void SaveState(XmlWriter xmlContainer, bool bTemplate)
		{
			Save(xmlContainer);
		}

		public override void LoadState(XmlNode xnContainer)
		{
			Read(xnContainer);
		}

		public override void Save(IStoreWriter Destination)
		{
			Save(Destination.Default);
			if (PreviewImage != null)
				Destination.Replace(c_strPreviewImageName, PreviewImage, PersistentScopeSelection.Project);
			else
				Destination.RemoveImage(c_strPreviewImageName, PersistentScopeSelection.Project);
		}

		public override void Load(IStoreReader Source)
		{
			XmlDocument Document = Source.DefaultAsXmlDocument;
			if (Document?.DocumentElement != null)
				Read(Document.DocumentElement);
			PreviewImage = Source.FindImage(c_strPreviewImageName, PersistentScopeSelection.Any);
		}

		private void Read(XmlNode xnSource)
		{
			// An empty element reads as null, so callers fall back to their own values.
			string Text(string strName)
			{
				string strValue = xnSource.SelectSingleNode(".//" + strName)?.InnerText;
				return string.IsNullOrEmpty(strValue) ? null : strValue;
			}

			Title = Text("title");
			Description = Text("description");
			YouTubeId = Text("youtube-id");
			DocumentationLink = Text("documentation-link");
			RelativeCodePath = Text("relative-code-path");
			string strSortOrder = Text("sort-order");
			SortOrder = strSortOrder == null ? 0 : XmlConvert.ToInt32(strSortOrder);
		}
	}
}
