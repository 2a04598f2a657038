/*
 * Base for components that expose a value through IComponentWithValue by calling a factory the
 * derived class supplies. Value runs the factory on every read, and Identity is the site name, so
 * the component must be sited.
 */
using System;
using System.ComponentModel;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Components
{
  public class ComponentWithValueBase : Component, Controls.IComponentWithValue
  {
    Func<INamedValues> m_fnValueCreator;
    protected ComponentWithValueBase(Func<INamedValues> fnValueCreator)
    {
      m_fnValueCreator = fnValueCreator ?? throw new ArgumentNullException("fnValueCreator");
    }

    string IPControlLibrary.Controls.IComponentWithValue.Identity
    {
      get { return Site.Name; }
    }

    INamedValues IPControlLibrary.Controls.IComponentWithValue.Value
    {
      get { return m_fnValueCreator.Invoke(); }
    }
    Type IPControlLibrary.Controls.IComponentWithValue.GetComponentType()
    {
      return this.GetType();
    }
  }

}
