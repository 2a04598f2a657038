using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.ServicesModel.Plugins;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// The source editors installed by plugins, by source type. The manager joins the container it
	/// is given, and editors are built with its site, which offers the container's services.
	/// </summary>
	public class SourceEditorManager : Component, ISourceEditorManager
		{
		private readonly Dictionary<Type, SourceEditorFactory> m_Factories = new Dictionary<Type, SourceEditorFactory>();
		private readonly List<SourceEditorFactory> m_InstallOrder = new List<SourceEditorFactory>();

		/// <summary>
		/// GardeRa passes its port manager and true; no installed editor needs either.
		/// </summary>
		public SourceEditorManager(PortManager Ports, bool bOption, IContainer Container)
			{
			Container.Add(this);
			}

		public void Add<TSource>(SourceEditorFactory Factory) where TSource : SerialSource
			{
			m_Factories[typeof(TSource)] = Factory;
			m_InstallOrder.Add(Factory);
			}

		/// <summary>
		/// An editor with a (SerialSourceManager, TSource) constructor; strLabel is the source's
		/// entry in the Add Connection menu.
		/// </summary>
		public void Add<TSource, TEditor>(string strLabel) where TSource : SerialSource where TEditor : Control, ISourceEditor
			{
			Add<TSource>(new SourceEditorFactory(null, new TypedSourceCreator<TSource>(strLabel),
				(site, source) => (ISourceEditor)Activator.CreateInstance(typeof(TEditor), site.GetService<SerialSourceManager>(), source)));
			}

		public ISourceEditor CreateAdvancedPanelFor(SerialSource Source)
			{
			if (m_Factories.TryGetValue(Source.GetType(), out SourceEditorFactory Factory))
				return Factory.CreateEditor(Site, Source);
			throw new SerialConnectionException(string.Format("No editor is installed for the source '{0}'", Source.DisplayName));
			}

		public IEnumerable<ICreatableSources> GetCreatableSources()
			{
			return m_InstallOrder.ToArray();
			}

		private class TypedSourceCreator<TSource> : SourceCreator where TSource : SerialSource
			{
			public TypedSourceCreator(string strLabel) : base(null)
				{
				Label = strLabel;
				}

			public override SerialSource Create(SerialSourceManager SourceManager, ISite Site)
				{
				return SourceManager.CreateSource<TSource>();
				}
			}
		}

	/// <summary>
	/// Installs source editors with the editor manager.
	/// </summary>
	public interface ISourceEditorInstaller
		{
		void InstallSourceEditor(SourceEditorManager EditorManager, IServiceProvider OtherServices);
		}

	public static class SourceEditorPluginCatalogExtensions
		{
		public static void InstallSourceEditors(this PluginCatalog Catalog, SourceEditorManager EditorManager, IServiceProvider OtherServices)
			{
			Catalog.Exceute<ISourceEditorInstaller>(x => x.InstallSourceEditor(EditorManager, OtherServices));
			}
		}
	}
