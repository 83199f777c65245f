/*
 * Keeps a linear undo/redo list of cube editor snapshots for a TOLAPCube, with a position that
 * marks the snapshot matching the cube's current state. SaveState adds a snapshot and moves the
 * position to it. Undo, Redo and UndoAll move the position and copy the chosen snapshot back into
 * the cube passed by reference. The first snapshot is the baseline: Undo stops there and Clear
 * keeps only it.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SydeMex.CyriTia;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Policy;


namespace SydeMex.CyriTia.Web.Design
{
    internal class TEditorHistory
    {
        /// <summary>
        /// Index of the current snapshot in ListHistory; -1 until the first SaveState.
        /// </summary>
        private int _Position;
        private List<TCubeEditorState> ListHistory = new List<TCubeEditorState>();
        private TCubeEditor _CubeEditor;
        public TCubeEditor CubeEditor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CubeEditor; }
        }

        internal bool Enabled = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEditorHistory(TCubeEditor ACubeEditor)
        {
            _CubeEditor = ACubeEditor;
            _Position = -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveState(TOLAPCube ACube)
        {
            TCubeEditorState state = new TCubeEditorState(ref ACube);

            // Saving after an undo drops the redo branch: with three entries and position 1, entry
            // 2 is removed, then the new state lands at index 2.
            if (_Position < ListHistory.Count - 1)
                while (_Position < ListHistory.Count - 1)
                    ListHistory.RemoveAt(ListHistory.Count - 1);

            ListHistory.Add(state);
            _Position = ListHistory.Count - 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Undo(ref TOLAPCube ACube)
        {
            // Undo needs a position above 0, so it never steps past the baseline at index 0.
            if (!this.IsCanUndo)
                return;

            _Position--;
            TCubeEditorState state = ListHistory[_Position];
            state.SetStateTo(ref ACube);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Redo(ref TOLAPCube ACube)
        {
            if (!this.IsCanRedo)
                return;

            _Position++;
            TCubeEditorState state = ListHistory[_Position];
            state.SetStateTo(ref ACube);
        }

        public bool IsCanUndo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Position > 0 && ListHistory.Count > 0; }
        }

        public bool IsCanRedo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Position > -1 && _Position < ListHistory.Count - 1; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Only the baseline entry survives, so neither undo nor redo is possible afterwards.
            while (ListHistory.Count > 1)
                ListHistory.RemoveAt(1);

            _Position = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UndoAll(ref TOLAPCube ACube)
        {
            if (ListHistory.Count == 0)
                return;

            TCubeEditorState state = ListHistory[0];
            state.SetStateTo(ref ACube);
            // Later entries are kept, so Redo can still step forward from the baseline.
            _Position = 0;
        }

    }

}
