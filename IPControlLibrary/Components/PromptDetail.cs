/*
 * One question shown to the user and, once answered, the named value sent with the reply. It
 * reports itself under the name "Prompt", offers no examples, and displays as its prompt text in
 * the list box.
 */
using System;
using ZENVAREL.Protocols.Expressions;
using System.Collections.Generic;

namespace IPControlLibrary.Components
{
  public class PromptDetail : INamedValues
  {
    public DateTime Start { get; }

    public int Id { get;}
    public string Prompt { get; }
    public PromptResponse Response { get; set; }

    string INamedValues.Name
    {
      get
      {
        return "Prompt";
      }
    }

    public PromptDetail(int nPromptId, string strPrompt)
    {          
      // Empty text is rejected as well as null.
      if (string.IsNullOrEmpty(strPrompt))
      {
        throw new ArgumentNullException("strPrompt");
      }

      Id = nPromptId;
      Prompt = strPrompt;
      Start = DateTime.UtcNow;
    }
    public override string ToString()
    {
      return Prompt;
    }
    Type INamedValues.GetValueType()
    {
      return typeof(PromptDetail);
    }

    IEnumerable<ValueExample> INamedValues.GetExamples()
    {
      yield break;
    }
  }
}
