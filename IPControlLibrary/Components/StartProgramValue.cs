/*
 * Wraps a StartProgram so that expressions can read LastResult and call RunProgram, both of which
 * go straight to the owner; its name is the owner's site name.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Components
{
  /// <summary>
  /// The named value of a StartProgram component: runs its program and gives the last exit code.
  /// </summary>
  internal class StartProgramValue : INamedValues
  {
    private readonly StartProgram m_Owner;

    public StartProgramValue(StartProgram Owner)
    {
      m_Owner = Owner ?? throw new ArgumentNullException("Owner");
    }

    /// <summary>
    /// Needs the owner to be sited, since Site is read without a check.
    /// </summary>
    public string Name { get { return m_Owner.Site.Name; } }

    public int LastResult { get { return m_Owner.LastResult; } }

    public void RunProgram(string strAdditionalArguments)
    {
      m_Owner.RunProgram(strAdditionalArguments);
    }

    public Type GetValueType()
    {
      return typeof(StartProgramValue);
    }

    public IEnumerable<ValueExample> GetExamples()
    {
      yield return new ValueExample(typeof(int), nameof(LastResult));
      // The examples offered are an int read of LastResult and a void call with an empty argument
      // string.
      yield return new ValueExample(typeof(void), "RunProgram(\"\")");
    }
  }
}
