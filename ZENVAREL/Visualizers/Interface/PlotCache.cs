/*
 * Batches plot points that may arrive from any thread and hands them to a UI callback in groups.
 * SendData merges each point list into a per-series entry in a shared list under one lock, signals
 * an auto-reset event and, if no push task is running, creates and starts one. That task swaps the
 * shared list for an empty one, passes the filled list to the callback, then sleeps 200 ms, so
 * points sent in the meantime collect into the next batch.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;
using System.Collections.Generic;

namespace ZENVAREL.Visualizers.Interface
{
    class PlotCache <TXType>
    {
        public PlotCache(Action<List<PlotDataCache<TXType>>> fnSendDataToUI)
        {
            if (fnSendDataToUI == null)
            {
                throw new ArgumentNullException(nameof(fnSendDataToUI));
            }

            m_fnSendDataToUI = fnSendDataToUI;
        }

        public void SendData(string strSeriesName, List<Tuple<TXType, Double>> NewData, string strStyle)
        {
            // The task is created under the lock, so only one caller that finds no running task
            // makes a new one; it is started after the lock is released.
            Task TaskToStart = null;
            lock (m_oLock)
            {
                AppendData(strSeriesName, NewData, strStyle);

                // Wakes the push loop at once; several Sets before it waits count as one signal.
                m_evtMoreData.Set();
                if (m_GraphUpdateTask == null || m_GraphUpdateTask.IsCompleted)
                {
                    m_GraphUpdateTask = CreateNewPushTask();
                    TaskToStart = m_GraphUpdateTask;
                }
            }

            if (TaskToStart != null)
            {
                TaskToStart.Start();
            }
        }

        private void AppendData(string strSeriesName, List<Tuple<TXType, Double>> NewData, string strStyle)
        {
            // Names match ignoring case, and null matches empty, so "Temp" and "temp" share one
            // entry in the pending batch.
            var cachedSeries = m_Cache.FirstOrDefault(x => x.Matches(strSeriesName));
            if (cachedSeries == null)
            {
                cachedSeries = new PlotDataCache<TXType>(strSeriesName);
                m_Cache.Add(cachedSeries);
            }

            cachedSeries.Append(NewData);
            // A null or empty style keeps any earlier one: SendData("A", pts, "red") then
            // SendData("a", more, null) before a drain gives one entry holding both lists, styled
            // "red".
            if (!string.IsNullOrEmpty(strStyle))
            {
                cachedSeries.Style = strStyle;
            }
        }

        private Task CreateNewPushTask()
        {
            return new Task(() => 
            {
                // The loop ends when no data arrives for 200 ms and nothing is cached, and the task
                // then completes; the next SendData starts a fresh one.
                while (true)
                {
                    // A timeout ends the loop only if the cache is empty; otherwise it falls
                    // through and drains what is left.
                    if (!m_evtMoreData.WaitOne(200))
                    {
                        lock (m_oLock)
                        {
                            if (m_Cache.Count == 0)
                            {
                                m_GraphUpdateTask = null;
                                break;
                            }
                        }
                    }

                    List<PlotDataCache<TXType>> oOutstanding = null;

                    lock (m_oLock)
                    {
                        if (m_Cache.Count > 0)
                        {
                            // The whole list goes to the callback and is replaced, so later
                            // SendData calls append to new entries, not to the list being
                            // delivered.
                            oOutstanding = m_Cache;
                            m_Cache = new List<PlotDataCache<TXType>>();
                        }
                    }

                    if (oOutstanding != null && oOutstanding.Count > 0)
                    {
                        m_fnSendDataToUI?.Invoke(oOutstanding);
                        Thread.Sleep(200);
                    }
                }
            });
        }

        Task m_GraphUpdateTask = null;
        private readonly object m_oLock = new object();
        readonly AutoResetEvent m_evtMoreData = new AutoResetEvent(false);
        private List<PlotDataCache<TXType>> m_Cache = new List<PlotDataCache<TXType>>();
        readonly Action<List<PlotDataCache<TXType>>> m_fnSendDataToUI;
    }

    /// <summary>
    /// Holds one series' pending points and style; Append and Style use this entry's own lock,
    /// separate from the cache's lock.
    /// </summary>
    class PlotDataCache<TXType>
    {
        public PlotDataCache(string strSeriesName)
        {
            SeriesName = strSeriesName ?? string.Empty;
            Style = null;
        }

        public string SeriesName { get; }
        public bool Matches(string strSeries)
        {
            return (string.IsNullOrEmpty(strSeries) && string.IsNullOrEmpty(SeriesName)) || 
                   string.Equals(strSeries, SeriesName, StringComparison.OrdinalIgnoreCase);
        }
        public string Style
        {
            get { lock (m_oLock) return m_strLineStyle; }
            set { lock (m_oLock) m_strLineStyle = value;  }
        }

        private string m_strLineStyle = null;
        private readonly object m_oLock = new object();
        public void Append(IEnumerable<Tuple<TXType, Double>> NewData)
        {
            lock (m_oLock)
            {
                m_Data.AddRange(NewData);
            }
        }

        public IEnumerable<Tuple<TXType, double>> Data { get { return m_Data; } }

        private List<Tuple<TXType, Double>> m_Data = new List<Tuple<TXType, Double>>();
    }
}
