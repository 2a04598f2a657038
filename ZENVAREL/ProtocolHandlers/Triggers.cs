/*
 * Named boolean flags that can be set, tested and cleared by name. TriggerInfo holds one flag's
 * name, state and auto-reset setting and saves them as XML attributes. It raises PropertyChanged
 * only when a value actually changes. TriggerManager keeps the list and matches names
 * case-insensitively, creating a trigger when SetTrigger or IsTriggered first uses its name. It
 * raises TriggerAdded and TriggerRemoved as the list changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ZENVAREL.ProtocolHandlers
{
	public class TriggerChangedEventArgs : EventArgs
	{
		public TriggerInfo Trigger;

		public TriggerChangedEventArgs (TriggerInfo ti)
		{
			// This public field is never null after construction.
			Trigger = ti ?? throw new ArgumentNullException (nameof(ti));
		}
	}

	public class TriggerInfo
	{
		public event EventHandler<PropertyChangedEventArgs> PropertyChanged;

		public TriggerInfo (string strName)
		{
			// Stored as given, without the IsValidName check that the Name setter applies.
			m_strName = strName;
			m_bTriggered = false;
			m_bAutoReset = false;
		}

		public TriggerInfo (XElement xeTrigger)
		{
			// Every attribute must exist: a missing name fails on Value, and a missing flag fails
			// in the bool cast, which accepts only XML booleans such as true, false, 1 or 0.
			m_strName = xeTrigger.Attribute ("name").Value;
			m_bTriggered = (bool) xeTrigger.Attribute ("triggered");
			m_bAutoReset = (bool) xeTrigger.Attribute ("auto-reset");
		}

		public void Save (XElement xeRoot)
		{
			// Writes the three attributes that the XElement constructor reads back; booleans are
			// written as true or false.
			xeRoot.SetAttributeValue ("name", m_strName);
			xeRoot.SetAttributeValue ("triggered", m_bTriggered);
			xeRoot.SetAttributeValue ("auto-reset", m_bAutoReset);
		}

		public const string ValidNameDescription = "Names must be one or more letters, numbers, _, #, - or spaces";

		public string Name
		{
			get
			{
				return m_strName;
			}

			set
			{
				// An equal name returns early, with no validation and no event.
				if (!string.Equals (value, m_strName))
				{
					if (IsValidName (value))
					{
						m_strName = value;
					}
					else
					{
						throw new ArgumentException ("'" + value + "' is not a valid name. Names must be one or more letters, numbers, _, #, - or spaces.");
					}

					// Raised only after a valid change; an invalid name throws before the field or
					// any listener is touched.
					PropertyChanged.Dispatch (this, () => new PropertyChangedEventArgs ("Name"));
				}
			}
		}

		public bool Triggered
		{
			get
			{
				return m_bTriggered;
			}

			set
			{
				if (m_bTriggered != value)
				{
					m_bTriggered = value;
					PropertyChanged.Dispatch (this, () => new PropertyChangedEventArgs ("Triggered"));
				}
			}
		}

		public bool AutoReset
		{
			get
			{
				return m_bAutoReset;
			}

			set
			{
				if (m_bAutoReset != value)
				{
					m_bAutoReset = value;
					PropertyChanged.Dispatch (this, () => new PropertyChangedEventArgs ("AutoReset"));
				}
			}
		}

		public static bool IsValidName (string strTestName)
		{
			// Whole-string match of one or more allowed characters: "Pump 2#" and "a-b_c" pass,
			// while "" and "a.b" fail; a null name throws from IsMatch.
			return m_reValidName.IsMatch (strTestName);
		}

		private static Regex m_reValidName = new Regex (@"^[a-zA-Z0-9_ #-]+$");

		private string m_strName;
		private bool m_bTriggered;
		private bool m_bAutoReset;

		public override string ToString ()
		{
			return m_strName;
		}
	};

	public class TriggerManager
	{
		readonly System.Collections.Generic.List<TriggerInfo> m_Triggers = new System.Collections.Generic.List<TriggerInfo> ();

		public TriggerManager ()
		{
		}

		public void Save (XElement xeRoot)
		{
			foreach (TriggerInfo ti in m_Triggers)
			{
				XElement xeTrigger = new XElement ("trigger");
				ti.Save (xeTrigger);
				xeRoot.Add (xeTrigger);
			}
		}

		public void Load (XElement xeRoot)
		{
			foreach (XElement xeTrigger in xeRoot.Elements ("trigger"))
			{
				// Appends to any triggers already held and raises TriggerAdded for each.
				TriggerInfo ti = new TriggerInfo (xeTrigger);
				AddTrigger (ti);
			}
		}

		public event EventHandler<TriggerChangedEventArgs> TriggerAdded;

		public event EventHandler<TriggerChangedEventArgs> TriggerRemoved;

		public System.Collections.Generic.IReadOnlyCollection<TriggerInfo> Triggers
		{
			get
			{
				return m_Triggers;
			}
		}

		public void SetTrigger (string strName, bool bValue)
		{
			// Creates the trigger if no name matches, then sets its flag; no name check is made
			// here.
			GetTrigger (strName).Triggered = bValue;
		}
		public bool IsTriggered (string strName)
		{
			// An invalid name returns false without creating a trigger.
			if (!TriggerInfo.IsValidName (strName))
			{
				return false;
			}

			TriggerInfo ti = GetTrigger (strName);
			bool bResult = ti.Triggered;
			// Example: with AutoReset on and Triggered true, the first call returns true and
			// clears it, and the next call returns false.
			if (ti.AutoReset)
			{
				ti.Triggered = false;
			}
			return bResult;
		}

		public void ClearAllTriggers ()
		{
			// Only the flags change; every trigger stays in the list, and each one that was set
			// raises PropertyChanged.
			foreach (TriggerInfo ti in m_Triggers)
			{
				ti.Triggered = false;
			}
		}

		public void AddTrigger (TriggerInfo ti)
		{
			if (null == ti)
			{
				throw new ArgumentNullException (nameof(ti));
			}

			// Appends without a name check; with two triggers of the same name, lookups use the
			// earlier one.
			m_Triggers.Add (ti);
			TriggerAdded.Dispatch (this, () => new TriggerChangedEventArgs (ti));
		}

		public void RemoveTrigger (string strName)
		{
			// An unknown name yields null, which the overload ignores.
			RemoveTrigger (FindTrigger (strName));
		}

		public void RemoveTrigger (TriggerInfo ti)
		{
			if (null != ti)
			{
				m_Triggers.Remove (ti);
				TriggerRemoved.Dispatch (this, () => new TriggerChangedEventArgs (ti));
			}
		}

		public TriggerInfo FindTrigger (string strName)
		{
			return m_Triggers.FirstOrDefault (MatchTrigger (strName));
		}

		private TriggerInfo GetTrigger (string strName)
		{
			// Lookup that creates on a miss: a new trigger starts cleared and without auto-reset,
			// and TriggerAdded fires.
			TriggerInfo Trigger = m_Triggers.FirstOrDefault (MatchTrigger (strName));
			if (null == Trigger)
			{
				Trigger = new TriggerInfo (strName);
				m_Triggers.Add (Trigger);
				TriggerAdded.Dispatch (this, () => new TriggerChangedEventArgs (Trigger));
			}
			return Trigger;
		}

		private static System.Func<TriggerInfo, bool> MatchTrigger (string strName)
		{
			// Ordinal and case-insensitive, so "Ready" and "READY" are the same trigger.
			return (x => string.Equals (x.Name, strName, StringComparison.OrdinalIgnoreCase));
		}
	}
}
