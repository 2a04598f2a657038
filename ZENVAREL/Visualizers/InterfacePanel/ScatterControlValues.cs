/*
 * Exposes a scatter plotter's last mouse click to the expression system as named values.
 * GetExamples lists the readable paths with their types: the button, the window point, the
 * graph-fraction point and the point on each axis pair, each with its X and Y parts. LastClick
 * reads the owner's current click position on each access, so values follow the latest click.
 */
using System.Collections.Generic;
using IPControlLibrary.Controls;
using ZENVAREL.Protocols.Expressions;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace ZENVAREL.Visualizers.InterfacePanel
{
    public class ScatterControlValues : BasicControlValue
    {
        public ScatterControlValues(ccPlotter plt)
            : base(plt, typeof(ScatterControlValues))
        {
        }

        public override string Name
        {
            // Reads the site name, so the subject must be sited for this to work.
            get { return m_Subject.Site.Name; }
        }

        public override IEnumerable<ValueExample> GetExamples()
        {
            yield return new ValueExample(typeof(MouseButtons), @"LastClick.Button");

            yield return new ValueExample(typeof(System.Drawing.Point), @"LastClick.Window");
            yield return new ValueExample(typeof(int), @"LastClick.Window.X");
            yield return new ValueExample(typeof(int), @"LastClick.Window.Y");

            yield return new ValueExample(typeof(System.Drawing.PointF), @"LastClick.GraphFraction");
            yield return new ValueExample(typeof(float), @"LastClick.GraphFraction.X");
            yield return new ValueExample(typeof(float), @"LastClick.GraphFraction.Y");

            yield return new ValueExample(typeof(System.Drawing.PointF), @"LastClick.Axis");
            yield return new ValueExample(typeof(float), @"LastClick.Axis.X");
            yield return new ValueExample(typeof(float), @"LastClick.Axis.Y");

            yield return new ValueExample(typeof(System.Drawing.PointF), @"LastClick.Axis2");
            yield return new ValueExample(typeof(float), @"LastClick.Axis2.X");
            yield return new ValueExample(typeof(float), @"LastClick.Axis2.Y");
        }

        /// <summary>
        /// Not cached; each read goes to the plotter, so it reflects the latest click.
        /// </summary>
        public ScatterPosition LastClick => Owner.LastClickPosition;

        /// <summary>
        /// The cast requires the subject to be a ccScatterPlotter, although the constructor accepts
        /// any ccPlotter.
        /// </summary>
        private ccScatterPlotter Owner => (ccScatterPlotter) m_Subject;
    }
}
