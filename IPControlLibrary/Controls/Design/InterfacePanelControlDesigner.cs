using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

using System.Security.Permissions;

using IPControlLibrary.Properties;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Designer for InterfacePanelControl components
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class InterfacePanelControlDesigner : ControlDesigner
	{
		/// <summary>
		/// Designer action lists, created on first use
		/// </summary>
		protected DesignerActionListCollection m_Actions;

		public InterfacePanelControlDesigner()
		{
		}

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Lists are built once on first access; derived designers add to m_Actions in
				// CreateActionLists, which relies on it being created first.
				if (m_Actions == null)
				{
					m_Actions = new DesignerActionListCollection();
					CreateActionLists();
				}
				return m_Actions;
			}
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
			// New labels start auto-sized, which is also the case the label baseline offsets
			// assume.
			var lbl = Component as Label;
			if (lbl != null)
				lbl.AutoSize = true;
		}

		/// <summary>
		/// Mono's designer starts a move as a drag-and-drop loop that pumps messages before it returns;
		/// a mouse move pumped there would start a second drag that loses the first one's drop, leaving
		/// its "Move" transaction open (and undo broken). Only one drag runs at a time.
		/// </summary>
		protected override void OnMouseDragBegin(int x, int y)
		{
			if (m_bDragging)
				return;
			m_bDragging = true;
			try { base.OnMouseDragBegin(x, y); }
			finally { m_bDragging = false; }
		}
		private bool m_bDragging;

		public override IList SnapLines
		{
			get
			{
				var sl = base.SnapLines as ArrayList;
				var alignment = ContentAlignment.MiddleCenter;

				// Required as there are no constant(s) defined for the various text alignment properties and there are inheritance
				// issues with the sub-classing of a Control by custom controls
				var desProps = TypeDescriptor.GetProperties(Component);
				// TextAlign is read by name because controls declare it separately; without it the
				// text is taken as middle-centred, as it is when TextAlign is not a content alignment.
				var textAlign = desProps["TextAlign"];
				var textAlignValue = textAlign != null ? textAlign.GetValue(Component) : null;
				if (textAlignValue is ContentAlignment)
					alignment = (ContentAlignment)textAlignValue;

				// Baseline is the font-derived line for the alignment plus a per-control pixel
				// adjustment for borders, glyphs and flat style.
				int nOffset = GetTextBaseline(Control, alignment) + CalculateOffset(Control, alignment, desProps);
				sl.Add(new SnapLine(SnapLineType.Baseline, nOffset, SnapLinePriority.Medium));
				return sl;
			}
		}

		private int CalculateOffset(Control Control, ContentAlignment TextAlignment, PropertyDescriptorCollection Properties)
		{
			var flatStyle = FlatStyle.Standard;
			var desFlatStyle = Properties["FlatStyle"];
			if (desFlatStyle != null)
				flatStyle = (FlatStyle)desFlatStyle.GetValue(Component);

			// Order matters only in that the most specific control types are checked before the
			// general fallback.
			var cb = Control as CheckBox;
			if (cb != null)
				return CalculateCheckboxOffset(cb, TextAlignment, flatStyle, Properties);

			var rb = Control as RadioButton;
			if (rb != null)
				return CalculateRadioButtonOffset(rb, TextAlignment, flatStyle, Properties);

			var tb = Control as TextBox;
			if (tb != null)
				return CalculateTextBoxOffset(tb, TextAlignment, Properties);

			var lbl = Control as Label;
			if (lbl != null)
				return CalculateLabelOffset(lbl, TextAlignment, Properties);

			return DefaultBaselineOffset(TextAlignment, flatStyle);
		}

		private int CalculateLabelOffset(Label lbl, ContentAlignment TextAlignment, PropertyDescriptorCollection Properties)
		{
			// A label that is not auto-sized gets no adjustment.
			if (GetPropertyValue(lbl, "AutoSize", false, Properties))
			{
				BorderStyle bs = GetPropertyValue(lbl, "BorderStyle", BorderStyle.None, Properties);
				// For top or middle text a border pushes the baseline down one pixel; bottom text
				// without a border moves up one.
				if ((TextAlignment & m_AnyMiddleAlignment) != 0 || (TextAlignment & m_AnyTopAlignment) != 0)
					switch (bs)
					{
						default:
							return 0;
						case BorderStyle.FixedSingle:
						case BorderStyle.Fixed3D:
							return 1;
					}

				if (bs == BorderStyle.None)
					return -1;

				return 0;
			}
			return 0;
		}

		private T GetPropertyValue<T>(Control c, string strPropertyName, T DefaultValue, PropertyDescriptorCollection Properties)
		{
			var desBorderStyle = Properties[strPropertyName];
			if (desBorderStyle == null)
				return DefaultValue;

			// The value must be of type T, or the cast throws.
			return (T)desBorderStyle.GetValue(c);
		}

		private int CalculateCheckboxOffset(CheckBox cb, ContentAlignment TextAlignment, FlatStyle FlatStyle, PropertyDescriptorCollection Properties)
		{
			var appearance = Appearance.Normal;
			var desAppearance = Properties["Appearance"];
			if (desAppearance != null)
				appearance = (Appearance)desAppearance.GetValue(Component);

			// Button-style check boxes and radio buttons have no glyph, so they use the plain
			// button offsets.
			if (appearance != Appearance.Normal)
				return DefaultBaselineOffset(TextAlignment, FlatStyle);

			return CheckboxBaselineOffset(TextAlignment, FlatStyle);
		}

		private int CalculateRadioButtonOffset(RadioButton rb, ContentAlignment TextAlignment, FlatStyle FlatStyle, PropertyDescriptorCollection Properties)
		{
			var appearance = Appearance.Normal;
			var desAppearance = Properties["Appearance"];
			if (desAppearance != null)
				appearance = (Appearance)desAppearance.GetValue(Component);

			if (appearance != Appearance.Normal)
				return DefaultBaselineOffset(TextAlignment, FlatStyle);

			return RadiobuttonBaselineOffset(TextAlignment, FlatStyle);
		}

		private int CalculateTextBoxOffset(TextBox tb, ContentAlignment TextAlignment, PropertyDescriptorCollection Properties)
		{
			var bs = BorderStyle.Fixed3D;
			var desBorderStyle = Properties["BorderStyle"];
			if (desBorderStyle != null)
				bs = (BorderStyle)desBorderStyle.GetValue(tb);

			switch (bs)
			{
				default: return 0;
				case BorderStyle.None: return 0;
				case BorderStyle.FixedSingle: return 2;
				case BorderStyle.Fixed3D: return 0;
			}
		}

		/// <summary>
		/// Override this method in derived classes to change behavior
		/// </summary>
		protected virtual void CreateActionLists()
		{
			// Create base one for the text property
			m_Actions.Add(new InterfacePanelControlActionList(Component));
			// Add specialization based on type
			if (Component is IPNumericUpDown)
				m_Actions.Add(new NumericRangeActionList<decimal>(Component));

			else if (Component is TrackBarWithIndicator || Component is IPProgressBar)
				m_Actions.Add(new NumericRangeActionList<int>(Component));

			else if (Component is IPGauge)
				m_Actions.Add(new NumericRangeActionList<float>(Component));
		}

		private int DefaultBaselineOffset(ContentAlignment alignment, FlatStyle flatStyle)
		{
			// Middle-aligned text needs no adjustment for any flat style.
			if ((alignment & m_AnyMiddleAlignment) != 0)
				return 0;

			// Top text moves down and bottom text moves up by the same amount, for example 4
			// pixels each way for Standard or Popup.
			switch (flatStyle)
			{
				case FlatStyle.Flat:
					if ((alignment & m_AnyTopAlignment) != 0)
						return 5;

					return -5;

				case FlatStyle.Popup:
				case FlatStyle.Standard:
					if ((alignment & m_AnyTopAlignment) != 0)
						return 4;

					return -4;

				case FlatStyle.System:
					if ((alignment & m_AnyTopAlignment) != 0)
						return 3;

					return -3;
			}

			return 0;
		}

		private int CheckboxBaselineOffset(ContentAlignment alignment, FlatStyle flatStyle)
		{
			if ((alignment & m_AnyMiddleAlignment) != 0)
			{
				// Only the Standard and System styles shift middle text, by 2 pixels up.
				if (flatStyle != FlatStyle.Standard && flatStyle != FlatStyle.System)
					return 0;

				return -2;
			}

			if ((alignment & m_AnyTopAlignment) != 0)
			{
				if (flatStyle == FlatStyle.Flat || flatStyle == FlatStyle.Popup)
					return 2;

				if (flatStyle == FlatStyle.Standard)
					return 1;

				return 0;
			}

			if (flatStyle == FlatStyle.Flat || flatStyle == FlatStyle.Popup)
				return -2;

			if (flatStyle == FlatStyle.Standard)
				return -3;

			return 0;
		}

		private int RadiobuttonBaselineOffset(ContentAlignment alignment, FlatStyle flatStyle)
		{
			if ((alignment & m_AnyMiddleAlignment) != 0)
			{
				if (flatStyle != FlatStyle.Standard && flatStyle != FlatStyle.System)
					return 0;

				return -1;
			}

			// Any style other than System moves top text down 2 and bottom text up 2.
			if (flatStyle == FlatStyle.Standard || flatStyle == FlatStyle.Flat || flatStyle == FlatStyle.Popup)
			{
				if ((alignment & m_AnyTopAlignment) != 0)
					return 2;

				return -2;
			}

			return 0;
		}

		/// <summary>
		/// Gets the text baseline for specified alignment
		/// </summary>
		/// <param name="alignment">Text alignment</param>
		/// <param name="ctrl">The control to calculate for.</param>
		/// <returns>Calculated text baseline.</returns>
		public static int GetTextBaseline(Control ctrl, ContentAlignment alignment)
		{
			// Calculate the position of the text line, depending on the alignment.
			var rc = ctrl.ClientRectangle;
			var font = ctrl.Font;

			// Calculate the size of Ascent portion of the font in pixels.
			int fontHeight = font.Height; // the EM size
			// Cell ascent and em height are in design units; the ratio scales the ascent to the
			// pixel font height.
			int fontAscent = font.FontFamily.GetCellAscent(font.Style);
			int emHeight = font.FontFamily.GetEmHeight(font.Style);
			// Windows Forms measures fonts in pixels, so convert Ascent to pixels
			fontAscent = (int)((double)fontAscent * fontHeight / emHeight + 0.5f);

			if ((alignment & m_AnyTopAlignment) != 0) // Top
				return rc.Top + fontAscent;

			// Middle text is centred using the full font height, then the ascent gives the
			// baseline within it.
			if ((alignment & m_AnyMiddleAlignment) != 0) // Middle
				return rc.Top + rc.Height / 2 - fontHeight / 2 + fontAscent;

			// Bottom
			return rc.Bottom - fontHeight + fontAscent;
		}

		private static readonly ContentAlignment m_AnyTopAlignment = ContentAlignment.TopRight | ContentAlignment.TopCenter | ContentAlignment.TopLeft;
		private static readonly ContentAlignment m_AnyMiddleAlignment = ContentAlignment.MiddleRight | ContentAlignment.MiddleCenter | ContentAlignment.MiddleLeft;
	}
}
