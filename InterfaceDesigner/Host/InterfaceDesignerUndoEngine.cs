/*
 * An undo engine that keeps its own two stacks as linked lists, with the newest entry at the tail.
 * The base engine hands finished units to AddUndoUnit, which stores only non-empty ones and clears
 * the redo stack. Undo and Redo pop a unit, call the unit's Undo (which performs undo or redo
 * depending on the unit's last action), and push it onto the other stack. Layout of the whole
 * control tree is suspended around that call. StateChanged fires after each change, and Push drops
 * the oldest entries beyond the capacity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.ComponentModel;
using System.ComponentModel.Design;
using ZENVAREL;
using ZENVAREL.Services;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace InterfaceDesigner.Host
{
    public class InterfaceDesignerUndoEngine : UndoEngine, IUndoEngine
    {
        protected class InterfaceDesignerUndoUnit : UndoEngine.UndoUnit
        {
            public InterfaceDesignerUndoUnit(UndoEngine engine, string name) : base(engine, name)
            {

            }

            public override void ComponentAdding(ComponentEventArgs e)
            {
                bool bnew = e.Component is ZENVAREL.Visualizers.ccSerialVisualizer;
                base.ComponentAdding(e);
            }

            public override void ComponentAdded(ComponentEventArgs e)
            {
                bool bnew = e.Component is ZENVAREL.Visualizers.ccSerialVisualizer;
                base.ComponentAdded(e);
            }
            public override void ComponentChanging(ComponentChangingEventArgs e)
            {
                // Only a change whose member is named exactly "Size" on that container type is
                // skipped; notices with a null member are still recorded.
                if (e.Component is IPControlLibrary.Controls.ccInterfacePanelContainer c && e.Member != null && string.Equals(e.Member.Name, "Size", StringComparison.Ordinal))
                {
                    // Skip the serialization of the Size property, because ccInterfacePanelContainer has a proper control arrangement engine.

                }
                else
                {
                    base.ComponentChanging(e);
                }
            }
        }
        /// <summary>
        /// A capacity of 0, the default, makes Push never trim.
        /// </summary>
        public InterfaceDesignerUndoEngine(IServiceProvider sp, int nMaximumUndoSteps = 0) : base(sp)
        {
            m_nMaxCapacity = nMaximumUndoSteps;
        }

        public event EventHandler StateChanged;

        public bool CanUndo
        {
            get
            {
                return m_UndoStack.Count > 0;
            }
        }
        public bool CanRedo
        {
            get
            {
                return m_RedoStack.Count > 0;
            }
        }

        public void Clear()
        {
            m_UndoStack.Clear();
            m_RedoStack.Clear();
            StateChanged.Dispatch(this);
        }
        public void Undo()
        {
            if (CanUndo)
            {
                // Layout is suspended on every control in the tree so that restoring many
                // properties does not lay out after each one; it is resumed before the unit moves
                // to the other stack.
                SuspendLayout();
                var unit = Pop(m_UndoStack);
                unit.Undo();
                ResumeLayout();
                Push(m_RedoStack, unit);
            }
            // StateChanged fires even when there was nothing to undo.
            StateChanged.Dispatch(this);
        }

        public void Redo()
        {
            if (CanRedo)
            {
                SuspendLayout();
                var unit = Pop(m_RedoStack);
                // Redo also calls Undo; the unit reverses whatever it applied last, so a unit that
                // was undone is applied again.
                unit.Undo();
                ResumeLayout();
                Push(m_UndoStack, unit);
            }
            StateChanged.Dispatch(this);
        }

        internal int UndoDepth
        {
            get
            {
                return m_UndoStack.Count;
            }
        }

        internal int RedoDepth
        {
            get
            {
                return m_RedoStack.Count;
            }
        }
        /// <summary>
        /// The index counts from the head, which is the oldest entry, so with A, B, C added in that
        /// order index 0 gives "A". An index at or past the count throws.
        /// </summary>
        internal string GetUndoName(int nIndex)
        {
            return m_UndoStack.Skip(nIndex).First().Name;
        }

        internal string GetRedoName(int nIndex)
        {
            return m_RedoStack.Skip(nIndex).First().Name;
        }

        internal XmlDocument GetUndoSnapshot(int nIndex)
        {
            return null;
        }

        /// <summary>
        /// Every unit, primary or nested, is created as the custom type, which the casts in
        /// AddUndoUnit rely on.
        /// </summary>
        protected override UndoUnit CreateUndoUnit(string strName, bool primary)
        {
            return new InterfaceDesignerUndoUnit(this, strName);
        }

        /// <summary>
        /// The tail is the top of the stack. The method returns null when the list is empty, though
        /// Undo and Redo check the count first.
        /// </summary>
        InterfaceDesignerUndoUnit Pop(LinkedList<InterfaceDesignerUndoUnit> Stack)
        {
            if (Stack.Count > 0)
            {
                var c = Stack.Last;
                Stack.RemoveLast();
                return c.Value;
            }
            else return null;
        }

        /// <summary>
        /// Any new step clears the redo list, because redo entries no longer apply after a fresh
        /// edit. An empty step is dropped (Mono's engine passes one on for a change notice with no
        /// unit open, e.g. the property window's after an edit).
        /// </summary>
        protected override void AddUndoUnit(UndoUnit Step)
        {
            if (Step.IsEmpty) { return; }
            Push(m_UndoStack, (InterfaceDesignerUndoUnit)Step);
            m_RedoStack.Clear();
            StateChanged.Dispatch(this);
        }

        /// <summary>
        /// The oldest entries are trimmed from the head before adding: with capacity 10 and 10
        /// entries, one is removed and the count stays at 10. This applies to the redo stack as
        /// well.
        /// </summary>
        void Push(LinkedList<InterfaceDesignerUndoUnit> Stack, InterfaceDesignerUndoUnit Step)
        {
            while (m_nMaxCapacity != 0 && Stack.Count >= m_nMaxCapacity)
            {
                Stack.RemoveFirst();
            }
            Stack.AddLast(Step);
        }

        private void SuspendLayout()
        {
            // The root is looked up on every call; if it is not a Control, no layout is suspended.
            if (((IDesignerHost)GetRequiredService(typeof(IDesignerHost))).RootComponent is Control c)
            {
                SuspendLayout(c);
            }
        }

        private void ResumeLayout()
        {
            if (((IDesignerHost)GetRequiredService(typeof(IDesignerHost))).RootComponent is Control c)
            {
                ResumeLayout(c);
            }
        }

        /// <summary>
        /// Recursive pre-order walk: each parent is suspended before its children, and ResumeLayout
        /// below resumes in the same order.
        /// </summary>
        private void SuspendLayout(Control c)
        {
            c.SuspendLayout();
            foreach (Control child in c.Controls)
            {
                SuspendLayout(child);
            }
        }

        private void ResumeLayout(Control c)
        {
            c.ResumeLayout();
            foreach (Control child in c.Controls)
            {
                ResumeLayout(child);
            }
        }

        #region Fields
        readonly int m_nMaxCapacity;
        readonly LinkedList<InterfaceDesignerUndoUnit> m_UndoStack = new LinkedList<InterfaceDesignerUndoUnit>();
        readonly LinkedList<InterfaceDesignerUndoUnit> m_RedoStack = new LinkedList<InterfaceDesignerUndoUnit>();
        #endregion
    }
}
