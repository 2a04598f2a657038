/*
 * Restores a ZedGraph GraphPane's title, three axes and chart background from an older XML layout,
 * where each section is a direct child (title, x-axis, y-axis, y2-axis, background-fill) of the
 * saved node. ContainsState recognises this layout by its title child. Load visits the sections in
 * a fixed order, skips any that are absent, and passes each one to LoadAxis, LoadLabel,
 * LoadFontSpec or LoadFill, which write straight onto the pane given at construction. A missing or
 * out-of-range axis value and a badly formatted font value are logged instead of thrown, so one
 * bad section leaves the others applied.
 */
using System;
using System.Xml;
using System.Drawing;
using NLog;
using ZedGraph;
using ZedGraph.XmlPersistence;

namespace ZENVAREL.Visualizers
{
    class PlotStateReader_V1 : IPlotStateReader
    {
        /// <summary>
        /// Pane that Load changes in place; nothing is copied or returned.
        /// </summary>
        private readonly GraphPane m_Graph;
        /// <summary>
        /// Parent node whose named children hold the saved sections.
        /// </summary>
        private readonly XmlNode   m_xnSavedState;

        public PlotStateReader_V1(GraphPane g, XmlNode xn)
        {
            if (g == null)
                throw new ArgumentNullException("g");
            m_Graph = g;

            if (xn == null)
                throw new ArgumentNullException("xn");
            m_xnSavedState = xn;
        }

        /// <summary>
        /// A title child is what marks this layout, whereas PlotStateReader_V2 looks for
        /// graph-pane. The argument must not be null, because SelectSingleNode is called on it.
        /// </summary>
        static public bool ContainsState(XmlNode xn)
        {
            XmlNode xnTitle = xn.SelectSingleNode("title");
            return (xnTitle != null);
        }

        /// <summary>
        /// Sections that are missing keep the pane's current settings, so loading only overwrites
        /// what the file actually contains.
        /// </summary>
        public void Load()
        {
            XmlNode xnTitle = m_xnSavedState.SelectSingleNode("title");
            if(xnTitle != null)
            {
                LoadLabel( xnTitle, m_Graph.Title );
            }

            XmlNode xnX = m_xnSavedState.SelectSingleNode("x-axis");
            if(xnX != null)
            {
                LoadAxis( xnX, m_Graph.XAxis );
            }

            XmlNode xnY = m_xnSavedState.SelectSingleNode("y-axis");
            if(xnY != null)
            {
                LoadAxis( xnY, m_Graph.YAxis );
            }

            XmlNode xnY2 = m_xnSavedState.SelectSingleNode("y2-axis");
            if(xnY2 != null)
            {
                LoadAxis( xnY2, m_Graph.Y2Axis );
            }

            XmlNode xnBackgroundFill = m_xnSavedState.SelectSingleNode("background-fill");
            if(xnBackgroundFill != null)
            {
                // The whole Fill is replaced, built from the saved colours and angle or from
                // LoadFill's defaults for any that are absent.
                m_Graph.Chart.Fill = LoadFill( xnBackgroundFill );
            }
        }

        /// <summary>
        /// The ten scale values are required. A missing one makes .Value throw
        /// NullReferenceException, which is caught and logged, and every assignment made before it
        /// stays applied. For example, if major-unit is missing, Min, Max and both steps are set,
        /// but the units, auto flags, visibility and title are left unchanged. A value that is not
        /// a number or not a DateUnit name raises an exception that is not caught here.
        /// </summary>
        void LoadAxis(XmlNode xnAxis, Axis Axis)
        {
            try
            {
                Axis.Scale.Min = XmlConvert.ToDouble( xnAxis.SelectSingleNode("minimum/text()").Value );
                Axis.Scale.Max = XmlConvert.ToDouble( xnAxis.SelectSingleNode("maximum/text()").Value );
                Axis.Scale.MajorStep = XmlConvert.ToDouble( xnAxis.SelectSingleNode("major-step/text()").Value );
                Axis.Scale.MinorStep = XmlConvert.ToDouble( xnAxis.SelectSingleNode("minor-step/text()").Value );
                // The unit text must be a DateUnit member name, which Enum.Parse matches
                // case-sensitively.
                Axis.Scale.MajorUnit = (DateUnit)Enum.Parse( typeof(DateUnit), xnAxis.SelectSingleNode("major-unit/text()").Value );
                Axis.Scale.MinorUnit = (DateUnit)Enum.Parse( typeof(DateUnit), xnAxis.SelectSingleNode("minor-unit/text()").Value );

                // The auto flags are applied after the explicit limits, so a saved true lets
                // ZedGraph recalculate the value that was just restored.
                Axis.Scale.MinAuto = XmlConvert.ToBoolean( xnAxis.SelectSingleNode("minimum-auto/text()").Value );
                Axis.Scale.MaxAuto = XmlConvert.ToBoolean( xnAxis.SelectSingleNode("maximum-auto/text()").Value );
                Axis.Scale.MajorStepAuto = XmlConvert.ToBoolean( xnAxis.SelectSingleNode("major-step-auto/text()").Value );
                Axis.Scale.MinorStepAuto = XmlConvert.ToBoolean( xnAxis.SelectSingleNode("minor-step-auto/text()").Value );

                // Visibility is optional here: a missing or empty element leaves the axis as it
                // is.
                string sVisible = xnAxis.SelectSingleNode("visible/text()")?.Value;
                if(!string.IsNullOrEmpty(sVisible))
                {
                    Axis.IsVisible = XmlConvert.ToBoolean(sVisible);
                }
                
                // The title is read from the axis node itself, so the same visible child also sets
                // the title's IsVisible in LoadLabel.
                LoadLabel( xnAxis, Axis.Title );
            }
            catch (NullReferenceException Ne)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(Ne, "LoadAxis");
            }
            catch (OverflowException e)
            {            
                NLog.LogManager.GetCurrentClassLogger().Error(e, "LoadAxis"); 
            }        
        }

        /// <summary>
        /// Each of text, visible and font is optional and applied on its own. Only a successfully
        /// parsed font replaces the label's FontSpec.
        /// </summary>
        void LoadLabel(XmlNode xnNode, Label Label)
        {
            XmlNode xnText = xnNode.SelectSingleNode("text/text()");
            if(xnText != null)
            {
                Label.Text = xnText.Value;
            }

            XmlNode xnVisible = xnNode.SelectSingleNode("visible/text()");
            if(xnVisible != null)
            {
                Label.IsVisible = XmlConvert.ToBoolean(xnVisible.Value);
            }

            XmlNode xnFont = xnNode.SelectSingleNode("font");
            if(xnFont != null)
            {
                // Null means a font value failed to parse, and in that case the label keeps its
                // existing font.
                FontSpec fontTemplate = LoadFontSpec( xnFont, Label.FontSpec );
                if(fontTemplate != null)
                {
                    Label.FontSpec = fontTemplate;
                }
            }
        }

        /// <summary>
        /// Works on a clone of the template, so a value that fails to parse part way through never
        /// leaves the label's font half-changed. Missing properties keep the template's values.
        /// </summary>
        FontSpec LoadFontSpec(XmlNode xnFont, FontSpec Template)
        {
            try
            {
                FontSpec fontResult = Template.Clone();

                XmlNode xnProperty;

                xnProperty = xnFont.SelectSingleNode("color/text()");
                if(xnProperty != null)
                {
                    // The colour is a single signed 32-bit ARGB integer; for example, -16777216 is
                    // 0xFF000000, which is opaque black.
                    fontResult.FontColor = Color.FromArgb( XmlConvert.ToInt32(xnProperty.Value) );
                }
                
                xnProperty = xnFont.SelectSingleNode("family/text()");
                if(xnProperty != null)
                {
                    fontResult.Family = xnProperty.Value;
                }
                
                xnProperty = xnFont.SelectSingleNode("bold/text()");
                if(xnProperty != null)
                {
                    fontResult.IsBold = XmlConvert.ToBoolean(xnProperty.Value);
                }
                
                xnProperty = xnFont.SelectSingleNode("italic/text()");
                if(xnProperty != null)
                {
                    fontResult.IsItalic = XmlConvert.ToBoolean(xnProperty.Value);
                }
                
                xnProperty = xnFont.SelectSingleNode("size/text()");
                if(xnProperty != null)
                {
                    // Read as a double and narrowed to float because FontSpec.Size is a float.
                    fontResult.Size = (float)XmlConvert.ToDouble(xnProperty.Value);
                }

                return fontResult;
            }

            catch(FormatException formatException)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(formatException, "Loading font");
                return null;
            }
        }

        /// <summary>
        /// Starts from fixed defaults (white, a second fixed colour, and -45 degrees) and overrides
        /// each one only when its element is present. A malformed number here is not caught and
        /// propagates out of Load.
        /// </summary>
        Fill    LoadFill(XmlNode xnFill)
        {
            Color Color1 = Color.White;
            Color Color2 = Color.FromArgb(0xFF, 0xFF, 0xD2);
            Single Angle = -45.0f;

            if(xnFill != null)
            {
                XmlNode xnProperty;

                xnProperty = xnFill.SelectSingleNode("color-1/text()");
                if(xnProperty != null)
                {
                    Color1 = Color.FromArgb( XmlConvert.ToInt32(xnProperty.Value) );
                }

                xnProperty = xnFill.SelectSingleNode("color-2/text()");
                if(xnProperty != null)
                {
                    Color2 = Color.FromArgb( XmlConvert.ToInt32(xnProperty.Value) );
                }
                
                xnProperty = xnFill.SelectSingleNode("angle/text()");
                if(xnProperty != null)
                {
                    Angle = (float)XmlConvert.ToDouble(xnProperty.Value);
                }
            }
            
            return new Fill( Color1, Color2, Angle );
        }
    }
}
