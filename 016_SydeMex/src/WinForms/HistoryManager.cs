using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Undo and redo of a control's state. Each step is the control's serialized state, taken at
    /// DoAction (the control calls it when a change ends). Changes made between
    /// Updater.BeginUpdate and EndUpdate make one step, taken when the outermost pair ends; a
    /// state equal to the current step adds none. ClearHistory (the control's activation) starts
    /// again from the current state.
    /// </summary>
    public class HistoryManager
    {
        private TCustomOLAPControl fGrid;
        private readonly List<string> fSteps = new List<string>();
        private int fCurrent = -1;
        private bool fRestoring;
        private readonly Updater fUpdater;

        internal HistoryManager(TCustomOLAPControl AGrid)
        {
            fGrid = AGrid;
            fUpdater = new Updater(this);
            fUpdater.UpdateEnd += (sender, e) => DoAction();
        }

        /// <summary>Groups the changes made until the matching EndUpdate into one step.</summary>
        internal Updater Updater
        {
            get { return fUpdater; }
        }

        public bool IsUndoAllowed
        {
            get { return fCurrent > 0; }
        }

        public bool IsRedoAllowed
        {
            get { return fCurrent < fSteps.Count - 1; }
        }

        /// <summary>Records the control's current state as a step, unless an update is open.</summary>
        public void DoAction()
        {
            if (fRestoring || fUpdater.IsBusy || fGrid == null || !fGrid.Active || fGrid.IsUpdating)
                return;
            string state = fGrid.Serializer.XMLString;
            if (fCurrent >= 0 && fSteps[fCurrent] == state)
                return;
            // A new step drops the steps that were undone.
            fSteps.RemoveRange(fCurrent + 1, fSteps.Count - fCurrent - 1);
            fSteps.Add(state);
            fCurrent = fSteps.Count - 1;
        }

        /// <summary>Forgets every step; the current state becomes the first.</summary>
        public void ClearHistory()
        {
            fSteps.Clear();
            fCurrent = -1;
            DoAction();
        }

        public void Undo()
        {
            if (IsUndoAllowed)
                Restore(fCurrent - 1);
        }

        public void Redo()
        {
            if (IsRedoAllowed)
                Restore(fCurrent + 1);
        }

        /// <summary>Forgets every step and the control.</summary>
        internal void Close()
        {
            fGrid = null;
            fSteps.Clear();
            fCurrent = -1;
        }

        private void Restore(int AStep)
        {
            fRestoring = true;
            try
            {
                fCurrent = AStep;
                fGrid.Serializer.XMLString = fSteps[AStep];
            }
            finally
            {
                fRestoring = false;
            }
        }
    }
}
