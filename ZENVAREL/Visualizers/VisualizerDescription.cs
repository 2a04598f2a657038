/*
 * Builds the metadata the application uses for one visualizer type: identity, texts, icon,
 * documentation link, flags and the list of creation ids it can view. One constructor takes
 * identity as arguments and ignores VisualizerAttribute. The other takes identity from that
 * attribute and throws VisualizerException if the id or name ends up missing. When several
 * attributes set the same property, the last one enumerated wins. CreateImage renders the icon
 * into a new bitmap of the requested size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Describes a visualizer type by reading the attributes declared directly on it, and the
    /// inherited SingletonVisualizerAttribute.
    /// </summary>
    public class VisualizerDescription : Visualizers.IVisualizerDescription
    {
        private readonly System.Type m_tVisualizer;
        private readonly List<string> m_SupportsViewing = new List<string>();

        public bool ShowOnMenus { get; set; } = true;

        public string Description { get; set; } = string.Empty;

        public string Category { get; set; } = string.Empty;

        /// <summary>
        /// Identity comes from the arguments and VisualizerAttribute is skipped. However, a
        /// VisualizerResourceAttribute whose name resource resolves to a non-empty string still
        /// replaces Name afterwards.
        /// </summary>
        public VisualizerDescription(ZENVAREL.Factory.CreationId crtr, string strName, System.Type tVisualizer)
        {
            m_tVisualizer = tVisualizer;
            CreationId = crtr ?? throw new ArgumentNullException("crtr");
            if (string.IsNullOrEmpty(strName))
                throw new ArgumentNullException("strName");
            Name = strName;
            ProcessAttributes(tVisualizer, true);
        }

        public VisualizerDescription(System.Type tVisualizer)
        {
            m_tVisualizer = tVisualizer;
            ProcessAttributes(tVisualizer, false);
            if (CreationId == null)
                throw new Factory.VisualizerException("Missing creation id");
            if (string.IsNullOrEmpty(Name))
                throw new Factory.VisualizerException(string.Format("{0} missing name", CreationId));
        }

        private void ProcessAttributes(System.Type tVisualizer, bool bIgnoreIdentity)
        {
            // The inherited lookup sets the default, which is false when neither the type nor any
            // base class carries the attribute. A directly declared attribute is met again in the
            // loop below and sets the same value.
            Singleton = (Attribute.GetCustomAttribute(tVisualizer, typeof(SingletonVisualizerAttribute), true) as SingletonVisualizerAttribute)?.Singleton ?? false;
            // Only attributes declared on the type itself are visited, so description, category,
            // icon and identity are not taken from base classes.
            foreach (var a in tVisualizer.GetCustomAttributes(false))
            {
                if (a is System.ComponentModel.DescriptionAttribute att)
                {
                    Description = att.Description;
                    continue;
                }

                if (a is VisualizerResourceAttribute b)
                {
                    // Each Load call returns null when its resource key is unset, and only
                    // non-empty or non-null results overwrite. Example: a resource attribute with
                    // only Name set leaves Description, Category and Icon as other attributes set
                    // them.
                    var strName = b.LoadName();
                    var strDescription = b.LoadDescription();
                    var strCategory = b.LoadCategory();
                    var icon = b.LoadIcon();
                    if (!string.IsNullOrEmpty(strName))
                        Name = strName;
                    if (!string.IsNullOrEmpty(strDescription))
                        Description = strDescription;
                    if (!string.IsNullOrEmpty(strCategory))
                        Category = strCategory;
                    if (icon != null)
                        this.Icon = icon;
                    continue;
                }
                // VisualizerResourceAttribute derives from VisualizerIconAttribute, so this check
                // has to come after the resource check. Otherwise resource attributes would match
                // here first and their name, description and category would never be read. Unlike
                // the resource branch, a plain icon attribute overwrites Icon even when its icon
                // loads as null.
                if (a is VisualizerIconAttribute c)
                {
                    Icon = c.LoadIcon();
                    continue;
                }
                if (a is System.ComponentModel.CategoryAttribute d)
                {
                    Category = d.Category;
                    continue;
                }
                if (a is VisualizerDocumentationAttribute e)
                {
                    Documentation = e.DocumentationUri;
                    continue;
                }
                if (a is SingletonVisualizerAttribute f)
                {
                    Singleton = f.Singleton;
                    continue;
                }
                if (a is ShowVisualizerInUIAttribute g)
                {
                    ShowOnMenus = g.ShowInUI;
                    continue;
                }


                if (a is VisualizerDeprecatedAttribute h)
                {
                    Deprecated = h.Deprecated;
                    continue;
                }
                if (a is BetaVisualizerAttribute)
                {
                    Beta = true;
                    continue;
                }

                // With identity ignored, a VisualizerAttribute falls through to the Views check,
                // fails it, and so has no effect.
                if (!bIgnoreIdentity)
                {
                    if (a is Visualizers.VisualizerAttribute i)
                    {
                        CreationId = i.CreationId;
                        Name = i.ShortName;
                        continue;
                    }
                }
                if (a is ViewsAttribute j)
                {
                    // Each Views attribute adds its id. Repeating an id only duplicates the entry,
                    // which does not change what CanVisualize returns.
                    m_SupportsViewing.Add(j.TargetCreationId);
                }
            }
        }

        public ZENVAREL.Factory.CreationId CreationId { get; private set; }

        public string Name { get; private set; }

        public Icon Icon { get; set; }

        public bool Deprecated { get; set; }

        public bool Beta { get; set; }


        public Uri Documentation { get; set; }
        public bool Singleton { get; set; }

        /// <summary>
        /// Returns null when there is no icon. Otherwise it returns a new 32-bit ARGB bitmap, which
        /// the caller owns. The Icon(Icon, Size) constructor picks the icon image best matching
        /// szImage. If that image is wider than requested, it is scaled into the full rectangle;
        /// otherwise it is drawn unscaled at the top-left. For example, a 16-pixel image requested
        /// at 24x24 leaves the rest of the bitmap transparent.
        /// </summary>
        public Image CreateImage(Size szImage)
        {
            if (Icon == null)
                return null;
            var b = new Bitmap(szImage.Width, szImage.Height, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(b))
            {
                using (Icon i = new Icon(Icon, szImage))
                {
                    if (i.Width > szImage.Width)
                        g.DrawIcon(i, Rectangle.FromLTRB(0, 0, szImage.Width, szImage.Height));
                    else
                        g.DrawIcon(i, 0, 0);
                }
            }
            return b;
        }

        public bool CanVisualize(ZENVAREL.Factory.CreationId Id)
        {
            // Compares the id's string form against the collected Views ids using ordinary
            // case-sensitive string equality.
            return m_SupportsViewing.Contains(Id.Id);
        }

        public Type VisualizerType
        {
            get { return m_tVisualizer; }
        }

        public TAttribute[] GetCustomAttributes<TAttribute>() where TAttribute : Attribute
        {
            // This Attribute.GetCustomAttributes overload searches base classes too, unlike the
            // lookup in ProcessAttributes.
            return Attribute.GetCustomAttributes(m_tVisualizer, typeof(TAttribute)).Cast<TAttribute>().ToArray();
        }
    }
}
