/*
 * Exposes only the read-only LastResult of an IPFileButton as a named value under the button's
 * site name, and advertises that single int member as its example.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls;

internal class FileButtonValue : INamedValues
{
    private readonly IPFileButton m_Owner;

    public FileButtonValue(IPFileButton Owner) => m_Owner = Owner ?? throw new ArgumentNullException(nameof(Owner));

    public string Name => m_Owner.Site!.Name;

    public int LastResult => m_Owner.LastResult;

    public IEnumerable<ValueExample> GetExamples()
    {
        yield return new ValueExample(typeof(int), nameof(LastResult));
    }

    public Type GetValueType() => typeof(FileButtonValue);
}
