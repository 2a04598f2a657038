/*
 * Wraps an Indicator so expressions can switch its On state and read or set its colour as text. On
 * is the default property, so setting a bare component name targets it.
 */
using System;
using System.ComponentModel;

namespace IPControlLibrary.Controls;

[DefaultProperty(nameof(On))]
internal class IndicatorValue : BasicControlValue
{
    private readonly Indicator m_Control;

    public IndicatorValue(Indicator c) : base(c, typeof(IndicatorValue)) => m_Control = c ?? throw new ArgumentNullException(nameof(c));

    public bool On
    {
        get => m_Control.On;
        set => m_Control.On = value;
    }

    public string? IndicatorColor
    {
        get => ToColourString(m_Control.IndicatorColor);
        set => m_Control.IndicatorColor = GetColour(value, m_Control.IndicatorColor);
    }
}
