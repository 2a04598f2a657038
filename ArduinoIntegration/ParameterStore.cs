/*
 * Holds string parameters in a chain of stores, where each store looks in its own entries first
 * and then asks its parent. Values can hold {name} placeholders, which are expanded by looking
 * those names up through the same chain. Resolution recurses through GetKeyValue, and a per-thread
 * set of keys in progress stops a value that refers back to itself from looping forever.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ArduinoIntegration
{
   [System.ComponentModel.Editor(typeof(Editors.ParameterStoreEditor), typeof(System.Drawing.Design.UITypeEditor))]
   [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
   public class ParameterStore
   {
      public ParameterStore(ParameterStore Parent = null)
      {
         m_Parent = Parent;
         m_fnGetKeyValue = new MatchEvaluator(GetKeyValue);
      }

      /// <summary>
      /// Yields local entries before the parent's, so a key set at both levels appears twice, with
      /// the local one first.
      /// </summary>
      public IEnumerable<KeyValuePair<string, string>> Parameters
      {
         get
         {
            foreach (var kv in m_LocalParameters)
               yield return kv;

            if (m_Parent != null)
            {
               foreach (var kv in m_Parent.Parameters)
                  yield return kv;
            }
         }
      }

      public void Set(string strKey, string strValue)
      {
         m_LocalParameters[strKey] = strValue;
      }

      public string GetParameterOrDefault(string strKey, string strDefault = null)
      {
         string strFoundValue;
         if (TryGetParameter(strKey, out strFoundValue))
            return strFoundValue;

         return strDefault;
      }

      /// <summary>
      /// A local entry shadows any parent entry with the same key; strValue ends as null when no
      /// level has the key.
      /// </summary>
      public bool TryGetParameter(string strKey, out string strValue)
      {
         if (m_LocalParameters.TryGetValue(strKey, out strValue))
            return true;

         return (m_Parent != null && m_Parent.TryGetParameter(strKey, out strValue));
      }

      public bool TryResolveValue(string strKey, out string strValue)
      {
         if (TryGetParameter(strKey, out strValue))
         {
            if (s_ResolvingKeys == null)
               s_ResolvingKeys = new HashSet<string>();
            // Add fails when this key is already being expanded on this thread, so the cycle stops
            // here and the caller keeps the placeholder text. The set holds names only and is
            // shared by every store.
            if (!s_ResolvingKeys.Add(strKey))
               return false;
            try
            {
               // At most 100 placeholders are replaced, and a match that takes over two seconds
               // throws a timeout. Example: with path=/usr/bin and pattern={path}/avrdude, the
               // pattern resolves to /usr/bin/avrdude.
               strValue = m_reParameterResolver.Replace(strValue, m_fnGetKeyValue, MaxRegexMatchCount);
            }
            finally
            {
               // Done in finally so that a thrown timeout leaves no stale key behind to block
               // later resolutions on this thread.
               s_ResolvingKeys.Remove(strKey);
            }
            return true;
         }

         return false;
      }

      /// <summary>
      /// Recursion lets a value reference keys that themselves hold placeholders; a key that refers
      /// back to one still being resolved is left as written.
      /// </summary>
      private string GetKeyValue(Match m)
      {
         string strParameterName = m.Groups[1].Value;

         string strParameterValue;
         if (TryResolveValue(strParameterName, out strParameterValue))
            return strParameterValue;

         return m.Value; // do not modify unknown parameters
      }

      public override string ToString()
      {
         return $"{m_LocalParameters.Count} local parameters";
      }

      private readonly Dictionary<string, string> m_LocalParameters = new Dictionary<string, string>();
      private readonly ParameterStore m_Parent;
      private readonly MatchEvaluator m_fnGetKeyValue;

      [ThreadStatic]
      private static HashSet<string> s_ResolvingKeys;

      private static readonly Regex m_reParameterResolver = new Regex(@"\{([\w.-]+)\}", RegexOptions.None, TimeSpan.FromSeconds(2));
      private static readonly int MaxRegexMatchCount = 100;
   }
}
