using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace IPControlLibrary.Protocols.Text
{
    /// <summary>
    /// Keep track of which commands to send on to a given control
    /// </summary>
    public class CommandAssociationCollection : IAppendableCollection, IEnumerable
    {
        TextCommandManager m_Owner;
        /// <summary>
        /// Keyed by the control object itself, so each control holds at most one command name.
        /// </summary>
        Dictionary<Control, string> m_CommandAssociations = new Dictionary<Control, string>();

        public CommandAssociationCollection(TextCommandManager Owner)
        {
            m_Owner = Owner;
        }

        /// <summary>
        /// Get the command names and controls
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Yields name and command pairs in the same CommandAssociation form that Add(object)
            // accepts.
            foreach (Control c in m_CommandAssociations.Keys)
            {
                yield return new CommandAssociation(c.Name, m_CommandAssociations[c]);
            }
            yield break;
        }

        /// <summary>
        /// Gets the command a control can send to a command manager
        /// </summary>
        public string GetCommandName(Control c)
        {
            // A control with no association gives an empty string, never null.
            if (!m_CommandAssociations.ContainsKey(c))
                return string.Empty;
            return m_CommandAssociations[c];
        }

        /// <summary>
        /// Interface required by the forms designer.
        /// </summary>
        /// <param name="o">A CommandAssociation</param>
        public void Add(object o)
        {
            // Any other object type is rejected with an exception, while a CommandAssociation
            // whose name cannot be resolved is dropped without notice.
            if (o is CommandAssociation)
            {
                CommandAssociation ca = (CommandAssociation)o;

                // A control name can be turned back into a control only through the designer's
                // reference service. Without a site, that service or a matching reference, nothing
                // is added.
                if (m_Owner.Site != null)
                {
                    // We need to get the control associated with this key: a string.
                    IReferenceService rs = (IReferenceService)m_Owner.Site.GetService(typeof(IReferenceService));
                    if (rs != null)
                    {
                        // A reference that is not a Control makes this cast throw.
                        Control c = (Control)rs.GetReference(ca.ControlName);
                        if (c != null)
                        {
                            Add(c, ca.Command);
                            return;
                        }
                    }
                }
            }
            else
                throw new System.ArgumentException("object is not valid");
        }

        /// <summary>
        /// Add a new association based on controls
        /// </summary>
        /// <param name="c">The control that will control the New command manager</param>
        /// <param name="strCommandName">The name of the command to send</param>
        public void Add(Control c, string strCommandName)
        {
            // Uses the indexer, so adding a control again replaces its command instead of throwing
            // as Dictionary.Add would.
            m_CommandAssociations[c] = strCommandName;
        }

        /// <summary>
        /// Remove an association based on commands
        /// </summary>
        /// <param name="c">The control to remove</param>
        public void Remove(Control c)
        {
            m_CommandAssociations.Remove(c);
        }
    }

    /// <summary>
    /// This class holds the association between a command and a control
    /// </summary>
    [Serializable]
    public class CommandAssociation
    {
        /// <summary>
        /// The name of a control (on which there is an event handler)
        /// </summary>
        public string ControlName { get; set; }

        /// <summary>
        /// The command to send
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// Create a new CommandAssociation
        /// </summary>
        /// <param name="strControlName">name of the control</param>
        /// <param name="strCommand">Command to send</param>
        public CommandAssociation(string strControlName, string strCommand)
        {
            ControlName = strControlName;
            Command = strCommand;
        }
    }
}
