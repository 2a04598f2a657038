/*
 * Writes a GraphPane's state as one graph-pane element stamped with major and minor version
 * attributes, and delegates each section to StateWriter in a fixed order that PlotStateReader_V2
 * reads back. Save opens and closes only its own element, so the caller's writer must be at a
 * point where an element may start.
 */
using System;
using System.Xml;
using ZedGraph;
using ZedGraph.XmlPersistence;
using NLog;

namespace ZENVAREL.Visualizers
{
    class PlotStateWriter_V2 : IPlotStateWriter
    {
        private readonly GraphPane m_Graph;
        private readonly XmlWriter m_xDoc;

        public const string RootNodeName = "graph-pane";
        /// <summary>
        /// PlotStateReader_V2 rejects a major version above 1, so raising this value makes new
        /// files unreadable by that reader.
        /// </summary>
        public const int    MajorVersion = 1;
        public const int    MinorVersion = 0;

        public PlotStateWriter_V2(GraphPane g, XmlWriter xDoc)
        { 
            m_Graph = g    ?? throw new ArgumentNullException("g");
            m_xDoc = xDoc ?? throw new ArgumentNullException("xDoc");
        }

        public void Save()
        {
            m_xDoc.WriteStartElement(RootNodeName);

            // The attributes must be written before StateWriter adds any child content, because
            // XmlWriter only accepts attributes directly after the start tag.
            m_xDoc.WriteAttributeString("major-version", XmlConvert.ToString(MajorVersion));
            m_xDoc.WriteAttributeString("minor-version", XmlConvert.ToString(MinorVersion));

            StateWriter sw = new StateWriter(m_xDoc);
            sw.WriteGraphPane( m_Graph );
            sw.WriteLegend( m_Graph );
            sw.WriteTitle( m_Graph );
            sw.WriteXAxis( m_Graph );
            sw.WriteYAxisList( m_Graph );
            sw.WriteY2AxisList( m_Graph );
            sw.WriteChart( m_Graph );
            sw.WriteCursors( m_Graph );

            m_xDoc.WriteEndElement();
        }
    }
}
