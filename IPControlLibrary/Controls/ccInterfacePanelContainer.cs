/*
 * A user control that fills its parent, scrolls and skips auto-scaling, serving as the surface
 * that hosts panel components. As an extender provider it adds a read-only "Component Type" entry
 * in the designer to every component, showing the component's display name.
 */
#nullable enable

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using IPControlLibrary.Controls.Design;
using static IPControlLibrary.AttributeExtensions;

namespace IPControlLibrary.Controls;

[ProvideProperty("ComponentType", typeof(IComponent))]
public partial class ccInterfacePanelContainer : UserControl, IExtenderProvider
{
    public ccInterfacePanelContainer()
    {
        InitializeComponent();

        AutoScaleMode = AutoScaleMode.None;
        AutoScroll = true;

        Dock = DockStyle.Fill;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    protected override bool DoubleBuffered
    {
        get => base.DoubleBuffered;
        set => base.DoubleBuffered = value;
    }

    /// <summary>
    /// Hidden from the property grid and from designer serialization, so the Fill docking set in
    /// the constructor is never written into designer code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override DockStyle Dock
    {
        get => base.Dock;
        set => base.Dock = value;
    }

    [Browsable(false)]
    public new Size Size
    {
        get => base.Size;
        set => base.Size = value;
    }

    /// <summary>
    /// Every component is extended; since there is only a getter, the added property is read-only.
    /// </summary>
    bool IExtenderProvider.CanExtend(object extendee) => extendee is IComponent;

    [DisplayName("Component Type")]
    [Category("Design")]
    [Description("The control/component type")]
    public string GetComponentType(IComponent? c) => c == null ? string.Empty : c.GetDisplayName(true);
}
