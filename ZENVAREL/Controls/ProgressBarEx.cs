using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZENVAREL.Controls
{
	//// <summary>
	//// Enhanced progress bar with options such as progress orientation and progress bar colors
	//// </summary>
	public class ProgressBarEx : ProgressBar
	{
		
		/// <summary>
		/// Direction of the value bar
		/// </summary>
		public enum Direction
		{
			/// <summary>
			/// Horizontal value bar (left to right flow)
			/// </summary>
			Horizontal,
			/// <summary>
			/// Vertical value bar (bottom to top flow)
			/// </summary>
			Vertical
		};

		[Category("Appearance"), Description("Set the text displayed in the center of the bar"), DefaultValue("")]
		public string BarText
		{
			set
			{
				m_strBarText = value;
				this.Invalidate();
			}
			get
			{
				return m_strBarText;
			}
		}
		
		[Category("Appearance"), Description("Set the growth direction for the progress value"), DefaultValue(Direction.Horizontal)]
		public Direction Orientation
		{
			set
			{
				m_Orientation = value;
				this.Invalidate();
			}
			get
			{
				return m_Orientation;
			}
		}

		/// <summary>
		/// The background is not painted because OnPaint covers the whole client area from the back
		/// buffer.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// None... Helps control the flicker.
		}

		/// <summary>
		/// The bar is drawn into an off-screen bitmap and copied to the screen in one step to
		/// reduce flicker.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if((Width > 0) && (Height > 0))
			{
				using(Image backBuffer = new Bitmap(Width, Height))
				using(Graphics g = Graphics.FromImage(backBuffer))
				{
					Rectangle rect = new Rectangle(0, 0, Width, Height);
					if(ProgressBarRenderer.IsSupported)
					{
						if(m_Orientation == Direction.Vertical)
						{
							ProgressBarRenderer.DrawVerticalBar(g, rect);
						}
						else
						{
							ProgressBarRenderer.DrawHorizontalBar(g, rect);
						}
					}

					// The 2-pixel inset keeps the fill inside the drawn frame.
					rect.Inflate(new Size(-2, -2));

					// Calculate the percentage (1..100%) and vertical position.
					LinearGradientMode gradientMode;
					if(m_Orientation == Direction.Vertical)
					{
						// For example, with Minimum 0, Maximum 100, Value 25 and an inner height
						// of 46, the fill is 11 px tall and anchored to the bottom edge.
						var height = (int)(rect.Height * ((double)(Value - Minimum) / (Maximum - Minimum)));
						rect.Y = rect.Bottom - height;
						rect.Height = height;
						gradientMode = LinearGradientMode.Horizontal;
					}
					else
					{
						// For example, with an inner width of 196 and Value 50 out of 0..100, the
						// fill is 98 px wide.
						rect.Width = (int)(rect.Width * ((double)(Value - Minimum) / (Maximum - Minimum)));
						gradientMode = LinearGradientMode.Vertical;
					}

					// Gradient colors. BackColor=Start, ForeColor=Stop.
					if((rect.Width > 0) && (rect.Height > 0))
					{
						// The guard above skips the empty rectangle produced at Value == Minimum.
						using(LinearGradientBrush brush = new LinearGradientBrush(rect, BackColor, ForeColor, gradientMode))
						{
							g.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
						}
					}
					
					// Text
					rect = new Rectangle(0, 0, Width, Height);
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					using(Brush txtBrush = new SolidBrush(Color.Black))
					{
						// The text is centred over the whole control, not over the filled part,
						// and is always drawn in black.
						g.DrawString(m_strBarText, Control.DefaultFont, txtBrush, rect, stringFormat);
					}

					// Draw the backbuffer onto the Graphics.
					e.Graphics.DrawImage(backBuffer, 0, 0);
				}
			}
		}

		//// <summary>
		//// Default constructor required for initializing private variables
		//// </summary>
		public ProgressBarEx()
		{
			// UserPaint is required so that OnPaint draws the bar in place of the native control.
			SetStyle(ControlStyles.UserPaint, true);
			// ForeColor is the gradient's end colour and BackColor is its start colour.
			ForeColor = Color.LimeGreen;
		}

		/// <summary>
		/// Track the text label if present.
		/// </summary>
		private string m_strBarText = string.Empty;
		
		/// <summary>
		/// Track the progress bar orientation
		/// </summary>
		private Direction m_Orientation;
	}
}
