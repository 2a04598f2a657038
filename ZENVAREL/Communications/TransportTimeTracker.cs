/*
 * Times each send until its response and keeps an exponential moving average of those delays.
 * Every member takes one lock, so calls from different threads see consistent values.
 */
using System.Diagnostics;

namespace ZENVAREL.Communications
{
    /// <summary>
    /// This clas measures an exponential moving average of a typical request-response transmission delays on the serial port
    /// </summary>
    class TransportTimeTracker
    {
        const double m_dSmoothing = 0.2; // latest value counts 20%

        double m_dLastDelay;
        double m_dSmothDelay;

        readonly object m_oLock = new object();
        bool m_bSend;
        readonly Stopwatch m_swResponseTimer = new Stopwatch();

        public TransportTimeTracker()
        {
            // NaN marks that no delay has been measured yet, and SmoothDelay returns NaN until the
            // first completion.
            m_dSmothDelay = double.NaN;
        }

        public void StartTransmission()
        {
            lock (m_oLock)
            {
                // A second start before completion is ignored, so the delay is measured from the
                // first unanswered send.
                if (!m_bSend)
                {
                    m_bSend = true;
                    m_swResponseTimer.Restart();
                }
            }
            
        }

        /// <summary>
        /// A completion without a pending start is ignored. With 0.2 smoothing, a 200 ms delay
        /// after an average of 100 ms gives 0.2 × 200 + 0.8 × 100 = 120 ms.
        /// </summary>
        public void CompleteTransmission()
        {
            lock (m_oLock)
            {
                if (m_bSend)
                {
                    m_bSend = false;
                    m_dLastDelay = m_swResponseTimer.ElapsedMilliseconds;
                    if (!double.IsNaN(m_dSmothDelay))
                    {
                        m_dSmothDelay = m_dSmoothing * m_dLastDelay + ((1 - m_dSmoothing) * m_dSmothDelay);
                    }
                    else
                    {
                        m_dSmothDelay = m_dLastDelay;
                    }
                }

                
            }
        }

        public double SmoothDelay
        {
            get { lock (m_oLock) { return m_dSmothDelay; } }
        }
        public double LastDelay
        {
            get { lock (m_oLock) {  return m_dLastDelay; } }
        }
    }
}
