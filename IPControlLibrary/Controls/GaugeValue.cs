/*
 * Exposes a gauge's value, scale and four label texts to expressions. The setters adjust
 * neighbouring limits so a single assignment never leaves the bounds crossed.
 */
using System;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls;

internal class GaugeValue : BasicControlValue, INamedValues
{
    private readonly IPGauge m_Gauge;

    public GaugeValue(IPGauge Gauge) : base(Gauge, typeof(GaugeValue)) => m_Gauge = Gauge;

    /// <summary>
    /// Clamps against MinValue and MaxValue, the pair SetRange writes, rather than Minimum and
    /// Maximum. With a range of 0 to 100, setting 150 stores 100.
    /// </summary>
    public float Value
    {
        get => m_Gauge.Value;
        set
        {
            if(value < m_Gauge.MinValue)
            {
                m_Gauge.Value = m_Gauge.MinValue;
                return;
            }

            if(value > m_Gauge.MaxValue)
            {
                m_Gauge.Value = m_Gauge.MaxValue;
                return;
            }

            m_Gauge.Value = value;
        }
    }

    public float Minimum
    {
        get => m_Gauge.Minimum;
        // Writes Maximum, then Value, then Minimum, so if Minimum ≤ Value ≤ Maximum held before,
        // it holds after every step. With 0, 5, 10, setting Minimum to 20 gives 20, 20, 20.
        set
        {
            var fNewMin = value;
            var fNewValue = m_Gauge.Value;
            var fNewMax = m_Gauge.Maximum;
            if(m_Gauge.Maximum < fNewMin) fNewMax = fNewMin;
            if(fNewMin > m_Gauge.Value) fNewValue = fNewMin;
            if(m_Gauge.Maximum != fNewMax)
                m_Gauge.Maximum = fNewMax;
            if(m_Gauge.Value != fNewValue)
                m_Gauge.Value = fNewValue;
            if(m_Gauge.Minimum != fNewMin)
                m_Gauge.Minimum = fNewMin;
        }
    }

    public float Maximum
    {
        get => m_Gauge.Maximum;
        // Mirrors Minimum in reverse order. With 10, 15, 20, setting Maximum to 5 lowers all three
        // to 5.
        set
        {
            var fNewMin = m_Gauge.Minimum;
            var fNewValue = m_Gauge.Value;
            var fNewMax = value;
            if(fNewMax < m_Gauge.Minimum) fNewMin = fNewMax;
            if(m_Gauge.Value > fNewMax) fNewValue = fNewMax;
            if(m_Gauge.Minimum != fNewMin)
                m_Gauge.Minimum = fNewMin;
            if(m_Gauge.Value != fNewValue)
                m_Gauge.Value = fNewValue;
            if(m_Gauge.Maximum != fNewMax)
                m_Gauge.Maximum = fNewMax;
        }
    }

    /// <summary>
    /// Swapped arguments are reordered, so SetRange(100, 0) stores 0 to 100; the current Value is
    /// not reclamped.
    /// </summary>
    public void SetRange(float fMinimum, float fMaximum)
    {
        m_Gauge.MinValue = Math.Min(fMinimum, fMaximum);
        m_Gauge.MaxValue = Math.Max(fMinimum, fMaximum);
    }

    public string Label0
    {
        get => GetLabelValue(0);
        set => SetLabelValue(0, value);
    }

    public string Label1
    {
        get => GetLabelValue(1);
        set => SetLabelValue(1, value);
    }

    public string Label2
    {
        get => GetLabelValue(2);
        set => SetLabelValue(2, value);
    }

    public string Label3
    {
        get => GetLabelValue(3);
        set => SetLabelValue(3, value);
    }

    /// <summary>
    /// Out-of-range indexes are ignored on set and read as an empty string, so Label0 to Label3 are
    /// safe to use on gauges with fewer labels.
    /// </summary>
    public void SetLabelValue(int nLabel, string strValue)
    {
        if(nLabel < m_Gauge.GaugeLabels.Count && nLabel >= 0)
            m_Gauge.GaugeLabels[nLabel].Text = strValue;
    }

    public string GetLabelValue(int nLabel)
    {
        if(nLabel >= m_Gauge.GaugeLabels.Count || nLabel < 0) return string.Empty;
        return m_Gauge.GaugeLabels[nLabel].Text;
    }
}
