/*
 * Application exception that carries a message and, optionally, the inner exception that caused
 * it.
 */
using System;

namespace ZENVAREL.Visualizers.Exceptions
{
	class VisualizerCreationException
		: ApplicationException
	{
		public VisualizerCreationException(string strMessage)
			: base(strMessage)
		{
		}

		public VisualizerCreationException(string strMessage, Exception Inner)
			: base(strMessage, Inner)
		{
		}
	}
}
