/*
 * Builds a drop-down menu of the named values a form exposes, and reports the bracketed reference
 * the user picks. Each mouse press rebuilds the menu from AvailableValues. Components are grouped
 * by display name. A group with two or more members becomes an italic submenu; single members are
 * listed flat after all groups. Every component item lists its browsable value properties and then
 * its examples. Clicking one of those raises InsertText with the item's Tag text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IPControlLibrary.Controls;
using IPControlLibrary.Properties;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Design
{
    internal class ccAvailableCommands : System.Windows.Forms.Button
    {
        /// <summary>
        /// Created once and rebuilt on each press. It is owned by this button but is not in
        /// Controls, so Dispose releases it explicitly.
        /// </summary>
        private ContextMenuStrip ctxAddComponent;
        private IControlValueService m_AvailableValues;

        public ccAvailableCommands()
        {
            Image = Properties.Resources.AddComponent;
            Text = string.Empty;
            Size = new System.Drawing.Size(40, 23);
            ctxAddComponent = new ContextMenuStrip();

        }
        public IControlValueService AvailableValues
        {
            get => m_AvailableValues;

            set
            {
                m_AvailableValues = value;
                // The button is clickable only while a service is assigned, so the menu cannot be
                // opened without values to list.
                Enabled = (m_AvailableValues != null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ctxAddComponent.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void RefreshContextMenu()
        {
            // Cleared first so items from the previous press do not pile up.
            ctxAddComponent.Items.Clear();

            if (m_AvailableValues != null)
            {
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IComponentWithValue>> ComponentsByType = GroupComponentsByType();

                // Set when any group has a single component; those components are added in a
                // second pass so they sit after every grouped submenu.
                bool bIncludeOrphans = false;

                // Add menu for each component
                foreach (string key in ComponentsByType.Keys.OrderBy(x => x))
                {
                    System.Collections.Generic.List<IComponentWithValue> Components = ComponentsByType[key];
                    // Example: three components named "Slider" give an italic submenu "Slider
                    // (3x)", while a lone "Button" component is left for the flat second pass.
                    if (Components.Count >= 2)
                    {
                       ToolStripMenuItem miTypeMenu = new ToolStripMenuItem($"{key} ({Components.Count}x)");
                        // The unstyled font is kept so the child items can be reset to it and only
                        // the group heading shows in italics.
                        Font OriginalFont = miTypeMenu.Font;
                        miTypeMenu.Font = new Font(miTypeMenu.Font, miTypeMenu.Font.Style | FontStyle.Italic);

                        // The group icon comes from the first member's runtime type, which may
                        // differ from the type GetComponentType reported for grouping.
                        Type componentType = Components[0].GetType();
                        if (TypeDescriptor.GetAttributes(componentType)[typeof(System.Drawing.ToolboxBitmapAttribute)] is System.Drawing.ToolboxBitmapAttribute toolboxAttr)
                        {
                            miTypeMenu.Image = toolboxAttr.GetImage(componentType);
                        }

                        foreach(IComponentWithValue comp in Components.OrderBy(x => x.Identity))
                        {
                            ToolStripMenuItem subMenu = CreateMenuItem(comp);
                            subMenu.Font = OriginalFont;
                            miTypeMenu.DropDownItems.Add(subMenu);
                        }

                        ctxAddComponent.Items.Add(miTypeMenu);
                    }
                    else
                    {
                        bIncludeOrphans = true;
                    }
                }
                
                // Second pass over the same sorted keys, taking only groups skipped above; each of
                // their components becomes a top-level item.
                if (bIncludeOrphans)
                {
                    // Add menu for each component
                    foreach (string key in ComponentsByType.Keys.OrderBy(x => x))
                    {
                        System.Collections.Generic.List<IComponentWithValue> Components = ComponentsByType[key];
                        if (Components.Count < 2)
                        {
                            foreach(IComponentWithValue comp in Components.OrderBy(x => x.Identity))
                            {
                                ctxAddComponent.Items.Add(CreateMenuItem(comp));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys are the DisplayNameAttribute text of each component's GetComponentType, or the
        /// type's Name when the attribute is absent or empty. Distinct types sharing a display name
        /// fall into one list. TypeCache ensures each type's attributes are read once per rebuild.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IComponentWithValue>> GroupComponentsByType()
        {
            var ComponentsByType = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IComponentWithValue>>();
            var TypeCache = new System.Collections.Generic.Dictionary<Type, string>();

            foreach (IComponentWithValue cItem in m_AvailableValues.ComponentsWithValues)
            {
                Type type = cItem.GetComponentType();

                string strTypeMenu;
                if (!TypeCache.TryGetValue(type, out strTypeMenu))
                {
                    strTypeMenu = (TypeDescriptor.GetAttributes(type)[typeof(System.ComponentModel.DisplayNameAttribute)] is System.ComponentModel.DisplayNameAttribute dna)
                        ? dna.DisplayName : type.Name;
                    if (string.IsNullOrEmpty(strTypeMenu))
                    {
                        strTypeMenu = type.Name;
                    }

                    TypeCache[type] = strTypeMenu;
                }

                System.Collections.Generic.List<IComponentWithValue> Components;
                if (!ComponentsByType.TryGetValue(strTypeMenu, out Components))
                {
                    Components = new System.Collections.Generic.List<IComponentWithValue>();
                    ComponentsByType[strTypeMenu] = Components;
                }

                Components.Add(cItem);
            }

            return ComponentsByType;
        }

        /// <summary>
        /// Returns an item labelled with Identity whose children are the browsable properties of
        /// Value followed by its examples. Each child's Tag holds the text InsertText will carry.
        /// </summary>
        private ToolStripMenuItem CreateMenuItem(IComponentWithValue cItem)
        {
            ToolStripMenuItem miItemMenu = new ToolStripMenuItem(cItem.Identity);
            if (Attribute.GetCustomAttribute(cItem.GetType(), typeof(System.Drawing.ToolboxBitmapAttribute)) is System.Drawing.ToolboxBitmapAttribute toolboxAttr)
            {
                Image img = toolboxAttr.GetImage(cItem);
                if (img != null)
                {
                    miItemMenu.Image = img;
                }
            }

            INamedValues variables = cItem.Value;
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(variables))
            {
                // The attribute collection supplies the default (browsable) BrowsableAttribute
                // when a property declares none, so only properties marked not browsable are
                // hidden.
                if (((BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)]).Browsable)
                {
                    // Show the property values.
                    Image img = GetTypeImage(pd.PropertyType);
                    ToolStripMenuItem ddItem = new ToolStripMenuItem(pd.Name);
                    if (img != null)
                    {
                        ddItem.Image = img;
                    }
                    // Example: Identity "num" and property "Value" give "[num.Value]", the
                    // bracketed form ComponentMessage later strips and scans for identifiers.
                    ddItem.Tag = $"[{cItem.Identity}.{pd.Name}]";
                    ddItem.Click += InsertVariable_Click;
                    miItemMenu.DropDownItems.Add(ddItem);
                }
            }

            foreach (ValueExample eg in variables.GetExamples())
            {
                ToolStripMenuItem miExample = new ToolStripMenuItem(eg.Text);
                Image img = GetTypeImage(eg.ResultType);
                if (img != null)
                {
                    miExample.Image = img;
                }
                miExample.Tag = $"[{cItem.Identity}.{eg.Text}]";
                miExample.Click += InsertVariable_Click;
                miItemMenu.DropDownItems.Add(miExample);
            }

            return miItemMenu;
        }

        /// <summary>
        /// Only char, string, decimal and int have icons; any other type, float and double
        /// included, returns null and the caller leaves Image unset.
        /// </summary>
        private Image GetTypeImage(Type t)
        {
            if (t == typeof(char)) return Resources.TypeCharacter;
            if (t == typeof(string)) return Resources.TypeString;
            if (t == typeof(decimal)) return Resources.TypeDecimal;
            if (t == typeof(int)) return Resources.TypeInteger;

            return null;
        }

        public event EventHandler<InsertTextArgs> InsertText;

        /// <summary>
        /// Raises InsertText only when a handler is attached, the sender is a menu item, and its
        /// Tag is a non-empty string; the event's sender is this button.
        /// </summary>
        private void InsertVariable_Click(object sender, System.EventArgs e)
        {
            if (InsertText != null)
            {
                ToolStripMenuItem miTag = sender as ToolStripMenuItem;
                if (miTag != null)
                {
                    if (miTag.Tag is string strTag)
                    {
                        if (!string.IsNullOrEmpty(strTag))
                        {
                            InsertText(this, new InsertTextArgs(strTag));
                        }
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Rebuilt before showing so the menu reflects the values present now. It is placed at
            // (0, Height), just below the button's lower-left corner.
            RefreshContextMenu();
            ctxAddComponent.Show(this, new Point(0,Height), ToolStripDropDownDirection.Default);
        }
    }
}
