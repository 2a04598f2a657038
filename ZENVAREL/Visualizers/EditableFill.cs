/*
 * Lets a ZedGraph Fill be edited as two colors and an angle, one value at a time; the Fill is
 * reachable only through the supplied getter and setter. Each edit reads the current fill, builds
 * a whole new Fill with that one value replaced, and writes it back between change notifications
 * on the owning component.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
	public class EditableFill
	{
		private readonly Func<Fill> m_fnGetFill;
		private readonly Action<Fill> m_fnSetFill;
		private readonly IComponent m_Owner;

		public EditableFill(Func<Fill> fnGetFill, Action<Fill> fnSetFill, IComponent Owner)
		{
			m_fnGetFill = fnGetFill ?? throw new ArgumentNullException(nameof(fnGetFill));
			m_fnSetFill = fnSetFill ?? throw new ArgumentNullException(nameof(fnSetFill));
			m_Owner = Owner ?? throw new ArgumentNullException(nameof(Owner));
		}

		[Description("First color in fill")]
		public Color Color1
		{
			get
			{
				var (c1, c2) = GetFillColors(m_fnGetFill());
				return c1;
			}
			set
			{
				UpdateFill(c1: value, null, null);
			}
		}

		[Description("Second color in fill")]
		public Color Color2
		{
			get
			{
				var (c1, c2) = GetFillColors(m_fnGetFill());
				return c2;
			}
			set
			{
				UpdateFill(null, c2: value, null);
			}
		}

		[Description("Direction of fill")]
		public float FillAngle
		{
			get { return m_fnGetFill().Angle(); }
			set
			{
				UpdateFill(null, null, value);
			}
		}

		private void UpdateFill(Color? c1, Color? c2, float? fAngle)
		{
			var current = m_fnGetFill();

			var (currentC1, currentC2) = GetFillColors(current);
			var currentAngle = current.Angle();

			// Unspecified parts keep their current values, so setting Color2 keeps Color1 and the
			// angle.
			var newFill = new Fill(c1 ?? currentC1, c2 ?? currentC2, fAngle ?? currentAngle);

			var changeSvc = m_Owner.Site.GetService<IComponentChangeService>();
			// Changing is raised before the set and Changed after it, so design-time listeners see
			// the edit as one change; both calls are skipped when no change service exists.
			changeSvc?.OnComponentChanging(m_Owner, null);
			m_fnSetFill(newFill);
			changeSvc?.OnComponentChanged(m_Owner, null, null, null);
		}

		private (Color, Color) GetFillColors(Fill Fill)
		{
			// Exactly two interpolation colors on a gradient brush take precedence; otherwise the
			// fill's Color and SecondaryValueGradientColor are used.
			if (Fill.Brush is LinearGradientBrush brsh)
			{
				var clrBl = brsh.InterpolationColors;
				if (clrBl.Colors.Length == 2)
					return (clrBl.Colors[0], clrBl.Colors[1]);
			}
			return (Fill.Color, Fill.SecondaryValueGradientColor);
		}

		public override string ToString()
		{
			return "Fill";
		}
	}
}
