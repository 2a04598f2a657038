/*
 * Exposes a chart's most recent click position as named values. GetExamples lists each dotted path
 * under LastClick, from the whole position down to single X and Y components, together with its
 * type. LastClick supplies the position itself. Name is taken from the subject's designer site.
 */
using ZENVAREL.Protocols.Expressions;
using System.Collections.Generic;
using IPControlLibrary.Controls;

namespace ZENVAREL.Visualizers
{
	public class ChartControlValues : BasicControlValue
	{
		public ChartControlValues(ccPlotter plt)
			: base(plt, typeof(ChartControlValues))
		{

		}

		public override string Name
		{
			// The subject must be sited here, or the null Site throws.
			get { return m_Subject.Site.Name; }
		}

		public override IEnumerable<ValueExample> GetExamples()
		{
			yield return new ValueExample(typeof(System.Windows.Forms.MouseButtons), "LastClick.Button");
			yield return new ValueExample(typeof(System.Drawing.Point), "LastClick.Window");
			yield return new ValueExample(typeof(int), "LastClick.Window.X");
			yield return new ValueExample(typeof(int), "LastClick.Window.Y");
			yield return new ValueExample(typeof(System.Drawing.PointF), "LastClick.GraphFraction");
			yield return new ValueExample(typeof(float), "LastClick.GraphFraction.X");
			yield return new ValueExample(typeof(float), "LastClick.GraphFraction.Y");
			yield return new ValueExample(typeof(DateTimePoint), "LastClick.Axis");
			yield return new ValueExample(typeof(float), "LastClick.Axis.X");
			yield return new ValueExample(typeof(float), "LastClick.Axis.Y");
			yield return new ValueExample(typeof(DateTimePoint), "LastClick.Axis2");
			yield return new ValueExample(typeof(float), "LastClick.Axis2.X");
			yield return new ValueExample(typeof(float), "LastClick.Axis2.Y");
		}

		/// <summary>
		/// Read through Owner, so the subject must be a ccChart, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public ChartPosition LastClick
		{
			get { return Owner.LastClickPosition; }
		}


		private ccChart Owner
		{
			get { return (ccChart) m_Subject; }
		}
	}
}
