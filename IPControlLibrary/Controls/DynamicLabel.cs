/*
 * A label that sizes itself to its text by default and supplies its own DynamicLabelValue wrapper,
 * so expressions can read, set and pad its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IPControlLibrary.Controls.Design;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls;

[ToolboxBitmap(typeof(Label))]
[DisplayName("Dynamic Label")]
[Designer(typeof(InterfacePanelControlDesigner))]
public class DynamicLabel : Label, IComponentWithValue
{
    public DynamicLabel() => AutoSize = true;

    [DefaultValue(true)]
    public override bool AutoSize
    {
        get => base.AutoSize;
        set => base.AutoSize = value;
    }

    [Browsable(false)]
    public string Identity => Site!.Name;

    /// <summary>
    /// Each read builds a new wrapper over this label; ControlValueService checks
    /// IComponentWithValue first, so this wrapper is used instead of the generic control one.
    /// </summary>
    [Browsable(false)]
    public INamedValues Value => new DynamicLabelValue(this);

    Type IComponentWithValue.GetComponentType() => GetType();
}
