/*
 * Smart-tag action list, shown automatically, whose single EditValues item opens the editor for
 * the component's NamedValues property through the supplied ControlDesigner, which must not be
 * null.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;

namespace IPControlLibrary.Controls.Design
{
  internal class ValueListActionList : DesignerActionList
  {
    private readonly ControlDesigner m_ControlDesigner;
    public ValueListActionList(IComponent c, ControlDesigner ControlDesigner) : base(c)
    {
      AutoShow = true;
      m_ControlDesigner = ControlDesigner ?? throw new ArgumentNullException("ControlDesigner");
    }

    public override DesignerActionItemCollection GetSortedActionItems()
    {

      // A new collection is built on each call, and the final true also lists the item as a
      // designer verb.
      DesignerActionItemCollection actionItems = new DesignerActionItemCollection
      {
          new DesignerActionMethodItem(this, "EditValues", "EditValues", "Data", "Add/remove items from the list of value", true)
      };

      return actionItems;
    }

    public void EditValues()
    {
      EditorServiceContext.EditValue(m_ControlDesigner, Component, "NamedValues");
    }

  }
}
