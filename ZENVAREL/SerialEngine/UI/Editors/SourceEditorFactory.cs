using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// For one kind of source: how the user adds one, and the panel that edits it.
	/// </summary>
	public class SourceEditorFactory : ICreatableSources
		{
		private readonly Func<ISite, SerialSource, ISourceEditor> m_fnCreateEditor;

		public SourceEditorFactory(Image Image, SourceCreator Creator, Func<ISite, SerialSource, ISourceEditor> fnCreateEditor)
			{
			this.Image = Image;
			this.Creator = Creator;
			m_fnCreateEditor = fnCreateEditor ?? throw new ArgumentNullException(nameof(fnCreateEditor));
			}

		public Image Image { get; }

		public SourceCreator Creator { get; }

		public ISourceEditor CreateEditor(ISite Site, SerialSource Source) => m_fnCreateEditor(Site, Source);

		public IEnumerable<SourceCreator> GetCreatableSourcesSnapshot()
			{
			return new[] { Creator };
			}
		}
	}
