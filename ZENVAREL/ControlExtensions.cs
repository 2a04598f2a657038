/*
 * Extension methods for WinForms input controls. One clamps a requested value into a
 * NumericUpDown's range before assigning it. The other selects the first ComboBox item matching a
 * predicate and falls back to the first item.
 */
using System;
using System.Windows.Forms;


public static class ControlExtensions {
	/// <summary>
	/// For example, with Minimum 0 and Maximum 10, a request of 15 sets and returns 10.
	/// </summary>
	public static decimal ClampAndSetValue (this NumericUpDown num, decimal dNewValue) {
		if (dNewValue < num.Minimum) {
			num.Value = num.Minimum;
		} else if (dNewValue> num.Maximum) {
			num.Value = num.Maximum;
		} else {
			num.Value = dNewValue;
		}
		return num.Value;
	}

    public static TItem SelectItem<TItem>(this ComboBox cb, Func<TItem, bool> fnMatch)
         where TItem : class
    {
        if (cb.SelectedItem != null)
        {
            var oType = cb.SelectedItem as TItem;
            // If the selected item is not a TItem, fnMatch receives null here, so the predicate
            // must tolerate null.
            if (fnMatch(oType))
                return oType;
        }

        for (int n = 0; n < cb.Items.Count; n++)
        {
            var oType = cb.Items[n] as TItem;
            if (oType != null)
            {
                if (fnMatch(oType))
                {
                    cb.SelectedIndex = n;
                    return oType;
                }
            }
        }

        // When nothing matches, the first item is selected and returned cast to TItem. That result
        // may fail fnMatch, and on an empty list it is null.
        if (cb.Items.Count > 0)
            cb.SelectedIndex = 0;

        return cb.SelectedItem as TItem;
    }
}
