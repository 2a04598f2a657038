/*
 * Restores a GraphPane from the newer layout, in which all settings sit under one graph-pane child
 * that carries a major-version attribute. ContainsState detects that child. Load checks the
 * version and then lets StateRestorer rebuild the pane section by section, in the same order
 * PlotStateWriter_V2.Save writes them.
 */
using System;
using NLog;
using ZENVAREL.ServicesModel.Persistence;
using System.Xml;
using ZedGraph.XmlPersistence;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    class PlotStateReader_V2 : IPlotStateReader
    {
        private readonly GraphPane m_Graph;
        private readonly XmlNode   m_xnSavedState;

        public PlotStateReader_V2(GraphPane g, XmlNode xn)
        {
            m_Graph = g  ?? throw new ArgumentNullException("g");
            m_xnSavedState = xn ?? throw new ArgumentNullException("xn");
        }

        static public bool ContainsState(XmlNode xn)
        {
            XmlNode xnGraphPane = xn.SelectSingleNode("graph-pane");
            return ( xnGraphPane != null );
        }

        public void Load()
        {
            XmlNode xnGraphPane = m_xnSavedState.SelectSingleNode("graph-pane");
            if(xnGraphPane != null)
            {
                // Only major version 1 or lower is accepted. For example, major-version 2 raises
                // IncompatibleVersionException reporting 1.0 as supported and 2.0 as found. The
                // minor-version attribute is not read.
                int iVersion = XmlConvert.ToInt32(xnGraphPane.Attributes["major-version"]?.Value);
                if(iVersion > 1)
                {
                    var strMessage = string.Format("Saved with a newer version (${0}). Upgrade.", iVersion);
                    throw new IncompatibleVersionException(new Version(1,0), new Version(iVersion,0), strMessage);
                }

                // The restore order matches the write order in PlotStateWriter_V2.Save.
                StateRestorer sr = new StateRestorer( xnGraphPane);
                sr.RestoreGraphPane( m_Graph );
                sr.RestoreLegend( m_Graph );
                sr.RestoreTitle( m_Graph );
                sr.RestoreXAxis( m_Graph );
                sr.RestoreYAxisCollection( m_Graph );
                sr.RestoreY2AxisCollection( m_Graph );
                sr.RestoreChart( m_Graph );
                sr.RestoreCursors( m_Graph );
            }
        }
    }
}
