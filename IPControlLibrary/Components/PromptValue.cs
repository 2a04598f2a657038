using System;
using System.Collections.Generic;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Components
{
  /// <summary>
  /// The named value of a Prompt component: expressions and device CALLs show prompts through it.
  /// </summary>
  internal class PromptValue : INamedValues
  {
    private readonly Prompt m_Owner;

    public PromptValue(Prompt Owner)
    {
      m_Owner = Owner ?? throw new ArgumentNullException("Owner");
    }

    public string Name { get { return m_Owner.Site.Name; } }

    public void ShowPrompt(int nPromptId, string strPrompt)
    {
      m_Owner.ShowPrompt(nPromptId, strPrompt);
    }

    public Type GetValueType()
    {
      return typeof(PromptValue);
    }

    public IEnumerable<ValueExample> GetExamples()
    {
      yield return new ValueExample(typeof(void), "ShowPrompt(1, \"Continue?\")");
    }
  }
}
