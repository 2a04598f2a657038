/*
 * Holds the programming data, the device template manager and the shared UI controls for one
 * programming panel. The data type is fixed by the generic parameter, which must derive from
 * CommonProgrammingData. The constructor rejects a null for any of the three with
 * ArgumentNullException before storing it.
 */
using System;
using ZENVAREL.Programmers.AVRDude;

namespace ZENVAREL.Programmers
{
	internal class CommonProgrammingUIManager<TProgrammingData>
		where TProgrammingData : CommonProgrammingData
	{
		public CommonProgrammingUIManager (TProgrammingData ProgrammingData, DeviceTemplateManager dtm, CommonProgrammingUIControls Controls)
		{
			if (null == ProgrammingData)
			{
				throw new ArgumentNullException (nameof(ProgrammingData));
			}

			m_ProgramData = ProgrammingData;

			if (null == dtm)
			{
				throw new ArgumentNullException (nameof(dtm));
			}

			m_DeviceTemplateManager = dtm;

			if (null == Controls)
			{
				throw new ArgumentNullException (nameof(Controls));
			}

			m_Controls = Controls;
		}

		private readonly CommonProgrammingUIControls m_Controls;
		private TProgrammingData m_ProgramData;
		private readonly DeviceTemplateManager m_DeviceTemplateManager;
	}
}
