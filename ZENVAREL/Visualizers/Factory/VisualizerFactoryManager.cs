/*
 * Collects visualizer factories and resolves them by creation id or by the content to show.
 * Visualizers arrive in three ways: as a ready factory, as a type parameter, or by scanning the
 * exported types of an assembly or of the library files in given folders. Each type found is
 * wrapped in a TypeFactory built from a VisualizerDescription of it. Failures while adding or
 * loading are not thrown. They become VisualizerExceptions in one shared error list, so a scan
 * goes on past a bad type or file, and ThrowAggregateExceptions reports them all afterwards.
 * Lookups search the factory list in its insertion order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using ZENVAREL.Factory;

namespace ZENVAREL.Visualizers.Factory
{
	public class VisualizerException : ApplicationException
	{
		public VisualizerException(string strMessage, Exception exInner = null) : base(strMessage, exInner)
		{
		}
	}

	/// <summary>
	/// Thrown by the lookups when no factory matches; the message carries the creation id or,
	/// failing that, the content type name.
	/// </summary>
	public class UnknownVisualizersException : VisualizerException
	{
		public UnknownVisualizersException(string strCreationId) : base("Unknown visualizer " + strCreationId)
		{
		}
	}

	/// <summary>
	/// Holds one factory per visualizer creation id; a later registration of the same id replaces
	/// the earlier one. Errors met while adding are kept in InitializationErrors.
	/// </summary>
	public class VisualizerFactoryManager : IVisualizerFactoryManager, IVisualizerFactoryProvider
	{
		private readonly List<IVisualizerFactory> m_Factories = new List<IVisualizerFactory>();
		private readonly List<VisualizerException> m_Errors = new List<VisualizerException>();

		/// <summary>
		/// Registers this same instance under both interfaces, so users of either one share the
		/// factory list and the error list.
		/// </summary>
		public void RegisterServices(IServiceContainer sc)
		{
			sc.AddService(typeof(IVisualizerFactoryManager), this);
			sc.AddService(typeof(IVisualizerFactoryProvider), this);
		}

		public IEnumerable<IVisualizerFactory> Factories => m_Factories;

		public IEnumerable<VisualizerException> InitializationErrors => m_Errors;

		public void AddVisualizer(IVisualizerFactory Factory)
		{
			// Removing first keeps creation ids unique: registering the same id twice leaves only
			// the second factory, placed at the end of the list rather than in the first one's
			// place.
			m_Factories.RemoveAll(x => x.Description.CreationId.Equals(Factory.Description.CreationId));
			m_Factories.Add(Factory);
		}

		public void AddVisualizer<TVisualizer>() where TVisualizer : IVisualizerInstance
		{
			// Add catches every failure and returns it, so a bad type never throws here; the error
			// waits in InitializationErrors.
			var ex = Add(typeof(TVisualizer));
			if (ex != null)
				m_Errors.Add(ex);
		}

		/// <summary>
		/// Adds each public visualizer class carrying a VisualizerAttribute.
		/// </summary>
		public IEnumerable<VisualizerException> FindVisualizers(Assembly Source)
		{
			// Only concrete public classes that implement IVisualizerInstance and carry
			// VisualizerAttribute directly (inherited attributes are ignored) are added. ToList
			// runs the lazy Select at once, so Add is called once per type even though Errors is
			// used twice.
			var Errors = Source.GetExportedTypes()
				.Where(t => t.IsClass && !t.IsAbstract && typeof(IVisualizerInstance).IsAssignableFrom(t) && t.IsDefined(typeof(VisualizerAttribute), false))
				.Select(Add).Where(x => x != null).ToList();
			m_Errors.AddRange(Errors);
			return Errors;
		}

		public IEnumerable<VisualizerException> FindVisualizers(string[] astrSearchPath, string strExtension = "dll")
		{
			var Errors = new List<VisualizerException>();
			// Folders that do not exist are skipped; files are matched on the extension alone,
			// e.g. "dll" gives the pattern *.dll.
			foreach (var strFile in astrSearchPath.Where(Directory.Exists).SelectMany(x => Directory.GetFiles(x, "*." + strExtension)))
			{
				try
				{
					// Errors from single types are already recorded in m_Errors by the inner
					// FindVisualizers; here they only join the returned list.
					Errors.AddRange(FindVisualizers(Assembly.LoadFrom(strFile)));
				}
				catch (Exception ex)
				{
					// A file that cannot be loaded or inspected is recorded once, wrapping the
					// original exception, and the loop moves on to the next file.
					var vex = new VisualizerException("Unable to load visualizers from " + strFile, ex);
					m_Errors.Add(vex);
					Errors.Add(vex);
				}
			}
			return Errors;
		}

		/// <summary>
		/// Throws the errors met so far, if any, as one AggregateException.
		/// </summary>
		public void ThrowAggregateExceptions()
		{
			// The list is never cleared, so a second call throws the same errors again.
			if (m_Errors.Count > 0)
				throw new AggregateException("Errors loading visualizers", m_Errors);
		}

		/// <summary>
		/// Returns null on success or the error to record. A VisualizerException raised while
		/// describing the type passes through as is; anything else is wrapped, with the type name
		/// in front of its message.
		/// </summary>
		private VisualizerException Add(Type tVisualizer)
		{
			try
			{
				AddVisualizer(new TypeFactory(new VisualizerDescription(tVisualizer)));
				return null;
			}
			catch (VisualizerException ex)
			{
				return ex;
			}
			catch (Exception ex)
			{
				return new VisualizerException(tVisualizer + ": " + ex.Message, ex);
			}
		}

		#region IVisualizerFactoryProvider
		public IVisualizerFactory GetVisualizerFactoryWithCreationId(string strId)
		{
			if (!TryGetVisualizerFactory(strId, out IVisualizerFactory Factory))
				throw new UnknownVisualizersException(strId);
			return Factory;
		}

		public IVisualizerFactory GetDefaultVisualizerFactoryFor(IContent Content)
		{
			var Id = CreationIdAttribute.Find(Content.GetType());
			// If the content type has no creation id attribute, nothing matches. Otherwise the
			// first factory in list order whose description can show that id is returned.
			var Factory = Id == null ? null : m_Factories.FirstOrDefault(x => x.Description.CanVisualize(Id));
			if (Factory == null)
				throw new UnknownVisualizersException(Id?.Id ?? Content.GetType().ToString());
			return Factory;
		}

		public bool TryGetVisualizerFactory(string strId, out IVisualizerFactory Factory)
		{
			// A linear search by exact creation id; because AddVisualizer replaces on add, at most
			// one factory can match.
			Factory = m_Factories.FirstOrDefault(x => x.Description.CreationId.Equals(strId));
			return Factory != null;
		}
		#endregion

		/// <summary>
		/// Creates the described type, passing on any parameters (such as content) to its
		/// constructor.
		/// </summary>
		private class TypeFactory : IVisualizerFactory
		{
			public TypeFactory(VisualizerDescription Description)
			{
				this.Description = Description;
			}

			public VisualizerDescription Description { get; }

			/// <summary>
			/// The parameters go to Activator.CreateInstance, which picks the constructor of the
			/// visualizer type that fits them; if none fits, the call throws.
			/// </summary>
			public IVisualizerInstance Create(params object[] aParameters) => (IVisualizerInstance)Activator.CreateInstance(Description.VisualizerType, aParameters);

			public override string ToString() => Description.CreationId.ToString();
		}
	}
}
