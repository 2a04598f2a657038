using ZedGraph;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Holds an axis' auto-scale flags so the axis can be scaled to the data once (AutoAll, then
    /// AxisChange) and given its own settings back (Restore), keeping the new range.
    /// </summary>
    internal class AutoScaleCache
    {
        private readonly Scale m_Scale;
        private readonly bool m_bMinAuto;
        private readonly bool m_bMaxAuto;
        private readonly bool m_bMajorStepAuto;
        private readonly bool m_bMinorStepAuto;

        public AutoScaleCache(Axis Axis)
        {
            m_Scale = Axis.Scale;
            m_bMinAuto = m_Scale.MinAuto;
            m_bMaxAuto = m_Scale.MaxAuto;
            m_bMajorStepAuto = m_Scale.MajorStepAuto;
            m_bMinorStepAuto = m_Scale.MinorStepAuto;
        }

        public void AutoAll()
        {
            m_Scale.MinAuto = true;
            m_Scale.MaxAuto = true;
            m_Scale.MajorStepAuto = true;
            m_Scale.MinorStepAuto = true;
        }

        public void Restore()
        {
            m_Scale.MinAuto = m_bMinAuto;
            m_Scale.MaxAuto = m_bMaxAuto;
            m_Scale.MajorStepAuto = m_bMajorStepAuto;
            m_Scale.MinorStepAuto = m_bMinorStepAuto;
        }
    }
}
