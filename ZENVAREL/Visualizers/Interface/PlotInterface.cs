/*
 * Base for the plot interfaces that forward plot commands to a ccPlotter. Each public method first
 * asks the channel filter whether the named channel is included; calls for other channels do
 * nothing, and FindSeries returns null for them. Included calls are wrapped in a delegate and run
 * through DoTaskOnUIThread, and every call on the visualizer in this class happens inside such a
 * delegate. Subclasses add the typed data paths and reach the plotter through the protected
 * m_Visualizer field.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Visualizers.Interface
{
    abstract class PlotInterface : UIThreadAdapter, ZENVAREL.Protocols.IPlot
    {
        /// <summary>
        /// Both arguments are required; the visualizer is checked first, so with both null the
        /// exception names Visualizer.
        /// </summary>
        internal PlotInterface(ccPlotter Visualizer, IChannelFilter ChannelFilter)
        {
            if (Visualizer == null)
            {
                throw new ArgumentNullException("Visualizer");
            }
            m_Visualizer = Visualizer;

            if (ChannelFilter == null)
            {
                throw new ArgumentNullException(nameof(ChannelFilter));
            }
            m_ChannelFilter = ChannelFilter;
        }

        /// <summary>
        /// Removes every series from the chart, not only those tied to the given channel.
        /// </summary>
        public void Clear(IDataContext Context, string strChannel)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.RemoveAllSeries();
                });
            }
        }

        public void Clear(IDataContext Context, string strChannel, IEnumerable<string> Series)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.RemoveSeries(Series);
                });
            }
        }

        public void SetProperty(IDataContext Context, string strChannel,
                string strProperty, string strValue)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetGraphProperty(strProperty, strValue);
                });
            }
        }

        public void SetProperties(IDataContext Context, string strChannel, IEnumerable<Tuple<string, string>> PropertyPairs)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetGraphProperties(PropertyPairs);
                });
            }
        }

        /// <summary>
        /// Runs CreateSeriesWrapper on the UI thread and returns the wrapper it produces; the time
        /// and XY subclasses cast this result to their own series types.
        /// </summary>
        public ISeries FindSeries(IDataContext Context, string strChannel, string strName)
        {
            if (IsActiveChannel(strChannel))
            {
                var result = DoTaskOnUIThread(() => m_Visualizer.CreateSeriesWrapper(strName));
                return result;
            }

            return null;
        }

        /// <summary>
        /// Same as the name lookup, but by numeric series id.
        /// </summary>
        public ISeries FindSeries(IDataContext Context, string strChannel, int Id)
        {
            if (IsActiveChannel(strChannel))
            {
                var result = DoTaskOnUIThread(() => m_Visualizer.CreateSeriesWrapper(Id));
                return result;
            }

            return null;
        }

        /// <summary>
        /// Gate used by every public method here: true when no filter is set, otherwise whatever
        /// IncludeChannel says for the name.
        /// </summary>
        protected bool IsActiveChannel(string strChannel)
        {
            return m_ChannelFilter == null || m_ChannelFilter.IncludeChannel(strChannel);
        }

        /// <summary>
        /// Min and max are passed to the plotter unchanged; SetY2Range does the same for the second
        /// Y axis.
        /// </summary>
        public void SetYRange(IDataContext Context, string strChannel, double dMin, double dMax)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetYRange(dMin, dMax);
                });
            }
        }

        public void SetY2Range(IDataContext Context, string strChannel, double dMin, double dMax)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetY2Range(dMin, dMax);
                });
            }
        }

        /// <summary>
        /// Each flag picks whether the X, Y or Y2 axis is rescaled to the data.
        /// </summary>
        public void FitScaleToData(IDataContext Context, string strChannel, bool bAutoRangeX, bool bAutoRangeY, bool bAutoRangeY2)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.FitScaleToData(bAutoRangeX, bAutoRangeY, bAutoRangeY2);
                });
            }
        }

        /// <summary>
        /// Overloaded for numeric and DateTime positions; the plotter's matching overload receives
        /// the value unchanged.
        /// </summary>
        public void SetCursorPosition(IDataContext Context, string strChannel, string strCursorName, double dPosition)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetCursorPosition(strCursorName, dPosition);
                });
            }
        }

        public void SetCursorPosition(IDataContext Context, string strChannel, string strCursorName, DateTime dtPosition)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetCursorPosition(strCursorName, dtPosition);
                });
            }
        }

        /// <summary>
        /// Shows or hides the named cursor.
        /// </summary>
        public void SetCursorVisibility(IDataContext Context, string strChannel, string strCursorName, bool bVisible)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                {
                    m_Visualizer.SetCursorVisibility(strCursorName, bVisible);
                });
            }
        }

        /// <summary>
        /// Both fields are set once in the constructor and are never null after it returns.
        /// </summary>
        private readonly IChannelFilter m_ChannelFilter = null;
        protected readonly ccPlotter m_Visualizer = null;
    }
}
