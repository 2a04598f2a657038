using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Passes the project's close, new and load steps on to every registered component.
	/// </summary>
	public class ApplicationProjectComponentsManager : IApplicationProjectComponentsManager
	{
		private readonly List<IApplicationComponentPersistor> m_Persistors = new List<IApplicationComponentPersistor>();

		public void Register(IApplicationComponentPersistor acp) => m_Persistors.Add(acp);

		public void Remove(IApplicationComponentPersistor acp) => m_Persistors.Remove(acp);

		/// <summary>
		/// False as soon as one component refuses to close.
		/// </summary>
		public bool QueryClose() => m_Persistors.All(x => x.QueryClose());

		public void DoClose() => m_Persistors.ForEach(x => x.DoClose());

		public void DoNew() => m_Persistors.ForEach(x => x.DoNew());

		public void DoLoadStarted() => m_Persistors.ForEach(x => x.DoLoadStarted());

		public void DoLoadComplete() => m_Persistors.ForEach(x => x.DoLoadComplete());
	}
}
