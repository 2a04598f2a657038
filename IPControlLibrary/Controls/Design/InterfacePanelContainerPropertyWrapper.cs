/*
 * Exposes a fixed set of appearance and layout properties of a ccInterfacePanelContainer as its
 * own properties, each with a category, default value and description for a property grid. Each
 * getter reads straight from the control. Each setter passes its value to SetProperty, which
 * writes it through the control's property descriptor of the same name rather than assigning to
 * the control directly. The descriptors are captured once in the constructor. ShouldSerializeFont
 * and ResetFont follow the component model's ShouldSerialize and Reset naming pattern for the Font
 * property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Provides property access to ccInterfacePanel properties
	/// </summary>
	public class InterfacePanelContainerPropertyWrapper
	{
		/// <summary>
		/// Construct a new instance tied to Control C
		/// </summary>
		public InterfacePanelContainerPropertyWrapper(ccInterfacePanelContainer c)
		{
			// A null control is rejected here, so every getter and SetProperty can use m_Control
			// without a null check.
			m_Control = c ?? throw new ArgumentNullException("c");
			// Descriptors are taken once from the control's type description, and SetProperty
			// looks names up in this collection on every write.
			m_ControlProperties = TypeDescriptor.GetProperties(c);
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Control")]
		[Description("The background color of the interface panel.")]
		public Color BackColor
		{
			get { return m_Control.BackColor; }
			// Writing through the descriptor makes the change go through the component model, so
			// it is not a plain field assignment on the control.
			set { SetProperty(value); }
		}

		[Category("Appearance")]
		[DefaultValue((string)null)]
		[Description("The background image used for the interface panel.")]
		public Image BackgroundImage
		{
			get { return m_Control.BackgroundImage; }
			set { SetProperty(value); }
		}

		[Category("Appearance")]
		[DefaultValue(ImageLayout.Tile)]
		[Description("The layout for the background image on the interface panel.")]
		public ImageLayout BackgroundImageLayout
		{
			get { return m_Control.BackgroundImageLayout; }
			set { SetProperty(value); }
		}

		/// <summary>
		/// Font carries AmbientValue instead of DefaultValue, so whether it is written out is
		/// decided by ShouldSerializeFont below.
		/// </summary>
		[Category("Appearance")]
		[AmbientValue((string)null)]
		[Description("The font used to display text in the control")]
		public Font Font
		{
			get { return m_Control.Font; }
			set { SetProperty(value); }
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Color), "ControlText")]
		[Description("The default foreground color for controls on the interface panel.")]
		public Color ForeColor
		{
			get { return m_Control.ForeColor; }
			set { SetProperty(value); }
		}

		[Category("Appearance")]
		[DefaultValue(RightToLeft.No)]
		[Description("Indicates whether the interface panel should draw right-to-left for RTL languages")]
		public RightToLeft RightToLeft
		{
			get { return m_Control.RightToLeft; }
			set { SetProperty(value); }
		}

		[Category("Layout")]
		[DefaultValue(AutoScaleMode.None)]
		[Description("Determines how the interface panel will scale when screen resolution or fonts change.")]
		public AutoScaleMode AutoScaleMode
		{
			get { return m_Control.AutoScaleMode; }
			set { SetProperty(value); }
		}

		[Category("Layout")]
		[DefaultValue(true)]
		[Description("Controls whether scroll bars automatically appear when the interface panel contents are larger than the visible area.")]
		public bool AutoScroll
		{
			get { return m_Control.AutoScroll; }
			set { SetProperty(value); }
		}

		[Category("Layout")]
		[DefaultValue(typeof(Size), "0,0")]
		[Description("The auto scroll margin is added to the size of controls on the interface panel to determine if scrollbars are needed.")]
		public Size AutoScrollMargin
		{
			get { return m_Control.AutoScrollMargin; }
			set { SetProperty(value); }
		}

		[Category("Layout")]
		[DefaultValue(typeof(Size), "0,0")]
		[Description("Sets the minimum size of the virtual area through which the user can scroll.")]
		public Size AutoScrollMinSize
		{
			get { return m_Control.AutoScrollMinSize; }
			set { SetProperty(value); }
		}

		[Category("Layout")]
		[DefaultValue(typeof(Padding), "0,0,0,0")]
		[Description("Sets the border spacing for container controlls docked inside the interface panel.")]
		public Padding Padding
		{
			get { return m_Control.Padding; }
			set { SetProperty(value); }
		}

		/// <summary>
		/// Controls whether VS should serialize the Font property
		/// </summary>
		public bool ShouldSerializeFont()
		{
			// Font is serialized only when it differs from Control.DefaultFont. A panel still on
			// the default font returns false, and one set to a larger size returns true.
			return !Control.DefaultFont.Equals(m_Control.Font);
		}

		/// <summary>
		/// For VS
		/// </summary>
		public void ResetFont()
		{
			// Setting a Windows Forms control's Font to null makes it fall back to its ambient
			// font instead of keeping an explicit one.
			m_Control.Font = null;
		}

		/// <summary>
		/// CallerMemberName fills strProperty with the calling property's name, for example
		/// "BackColor" from the BackColor setter. Each wrapper property must therefore match a
		/// property name on the control, or the indexer returns null and the SetValue call throws.
		/// </summary>
		private void SetProperty(object oValue, [CallerMemberName] string strProperty = "")
		{
			m_ControlProperties[strProperty].SetValue(m_Control, oValue);
		}
		/// <summary>
		/// The host control
		/// </summary>
		private readonly ccInterfacePanelContainer m_Control;
		/// <summary>
		/// All host control properties
		/// </summary>
		private readonly PropertyDescriptorCollection m_ControlProperties;
	}
}
