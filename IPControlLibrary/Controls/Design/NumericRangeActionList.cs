/*
 * Smart-tag action list that exposes a component's Minimum, Maximum and Value as TValueType. Each
 * getter reads the property through ActionListHelpers and casts it, so the cast fails when the
 * stored value is not a TValueType. Each setter writes through the same helper.
 */
using System.ComponentModel.Design;

namespace IPControlLibrary.Controls.Design
{
  public class NumericRangeActionList<TValueType> : DesignerActionList
  {
    public NumericRangeActionList(System.ComponentModel.IComponent component) : base(component)
    { }

    public TValueType Minimum
    {
      get
      {
        return (TValueType) ActionListHelpers.GetPropertyValue(Component, "Minimum");

      }
      set
      {
        ActionListHelpers.SetPropertyValue(Component, value, "Minimum");
      }
    }

    public TValueType Maximum
    {
      get
      {
        return (TValueType) ActionListHelpers.GetPropertyValue(Component, "Maximum");

      }
      set
      {
        ActionListHelpers.SetPropertyValue(Component, value, "Maximum");
      }
    }

    public TValueType Value
    {
      get
      {
        return (TValueType) ActionListHelpers.GetPropertyValue(Component, "Value");

      }
      set
      {
        ActionListHelpers.SetPropertyValue(Component, value, "Value");
      }
    }

  }
}
