/*
 * Keeps an undo/redo history for a cube editor. TCubeEditorState copies a TOLAPCube's measures,
 * dimensions and hierarchies into a TCubeState when it is built, and SetStateTo writes those
 * copies back into a cube. TEditorHistory holds a list of these snapshots and a current index.
 * SaveState appends a snapshot, and Undo, Redo and UndoAll move the index and restore the chosen
 * snapshot. New measure and dimension objects are built on both capture and restore, so the cube
 * and the stored snapshot never share those objects.
 */
namespace SydeMex.WinForms.Desktop {
    using SydeMex;
    using System.Collections.Generic;
    using SydeMex.WinForms.Desktop;
    
    /// <summary>
    /// Plain holder for one snapshot's measure and dimension lists; the getters hand out the live
    /// lists, which CaptureState fills.
    /// </summary>
    internal class TCubeState {
        
        private System.Collections.Generic.List<TCubeMeasure> measures = new System.Collections.Generic.List<TCubeMeasure>();
        
        private System.Collections.Generic.List<TCubeDimension> dimensions = new System.Collections.Generic.List<TCubeDimension>();
        
        public System.Collections.Generic.List<TCubeMeasure> Measures {
            get {
                return this.measures;
            }
        }
        
        public System.Collections.Generic.List<TCubeDimension> Dimentions {
            get {
                return this.dimensions;
            }
        }
    }
    
    internal class TCubeEditorState {
        
        private TCubeState state;
        
        /// <summary>
        /// The snapshot is taken at once, so later edits to the cube do not reach it; the ref
        /// argument is only read.
        /// </summary>
        public TCubeEditorState(ref TOLAPCube ACube) {
            this.state = this.CaptureState(ACube);
        }
        
        /// <summary>
        /// Clears the cube's lists and rebuilds them from fresh copies, so the same snapshot can be
        /// restored any number of times.
        /// </summary>
        public void SetStateTo(ref TOLAPCube ACube) {
            ACube.Measures.Clear();
            ACube.Dimensions.Clear();
            foreach (TCubeMeasure measure in this.state.Measures) {
                ACube.Measures.Add(this.CloneMeasure(measure));
            }
            foreach (TCubeDimension dimension in this.state.Dimentions) {
                TCubeDimension newDimension;
                newDimension = this.CloneDimension(dimension);
                ACube.Dimensions.Add(newDimension);
                // Each stored hierarchy is cloned and bound to newDimension, so restored
                // hierarchies point at the cube's new dimension rather than the snapshot's.
                foreach (TCubeHierarchy hierarchy in (System.Collections.Generic.List<TCubeHierarchy>)(dimension.Hierarchies)) {
                    TCubeHierarchy newHierarchy;
                    newHierarchy = this.CloneHierarchy(hierarchy, newDimension);
                    newDimension.Hierarchies.Add(newHierarchy);
                    // Only direct children are walked here; any deeper levels depend on what Clone
                    // copies.
                    foreach (TCubeHierarchy child in hierarchy.ChildrenList) {
                        TCubeHierarchy newChild;
                        newChild = this.CloneHierarchy(child, newDimension);
                        newHierarchy.ChildrenList.Add(newChild);
                    }
                }
            }
        }

        private TCubeState CaptureState(TOLAPCube cube) {
            TCubeState result;
            result = new TCubeState();
            foreach (TCubeMeasure measure in (System.Collections.Generic.List<TCubeMeasure>)(cube.Measures)) {
                result.Measures.Add(this.CloneMeasure(measure));
            }
            foreach (TCubeDimension dimension in (System.Collections.Generic.List<TCubeDimension>)(cube.Dimensions)) {
                TCubeDimension newDimension;
                // A dimension or hierarchy with no owner is bound to it first; this changes the
                // live cube, not only the copy.
                if ((dimension.Cube == null)) {
                    dimension.Init(cube);
                }
                newDimension = this.CloneDimension(dimension);
                result.Dimentions.Add(newDimension);
                foreach (TCubeHierarchy hierarchy in (System.Collections.Generic.List<TCubeHierarchy>)(dimension.Hierarchies)) {
                    TCubeHierarchy newHierarchy;
                    if ((hierarchy.Dimension == null)) {
                        hierarchy.Init(dimension);
                    }
                    newHierarchy = this.CloneHierarchy(hierarchy, newDimension);
                    newDimension.Hierarchies.Add(newHierarchy);
                    foreach (TCubeHierarchy child in hierarchy.ChildrenList) {
                        TCubeHierarchy newChild;
                        newChild = this.CloneHierarchy(child, newDimension);
                        newHierarchy.ChildrenList.Add(newChild);
                    }
                }
            }
            return result;
        }
        private TCubeMeasure CloneMeasure(TCubeMeasure source) {
            return new TCubeMeasure() {
                        CalculatedByRows = source.CalculatedByRows,
                        SourceField = source.SourceField,
                        FDisplayName = source.FDisplayName,
                        FUniqueName = source.FUniqueName,
                        FDataTable = source.FDataTable };
        }
        /// <summary>
        /// Only the two name fields are carried over; hierarchies are added to the copy by the
        /// callers.
        /// </summary>
        private TCubeDimension CloneDimension(TCubeDimension source) {
            return new TCubeDimension() {
                        FDisplayName = source.DisplayName,
                        FUniqueName = source.FUniqueName };
        }
        
        /// <summary>
        /// Init after Clone rebinds the copy to the given dimension instead of the source's.
        /// </summary>
        private TCubeHierarchy CloneHierarchy(TCubeHierarchy source, TCubeDimension dimension) {
            TCubeHierarchy result;
            result = source.Clone();
            result.Init(dimension);
            return result;
        }
    }

    
    internal class TEditorHistory {
        
        /// <summary>
        /// -1 while no state is saved; otherwise the index of the snapshot that matches the cube.
        /// </summary>
        private int currentIndex;
        
        private TCubeEditor cubeEditor;
        
        private System.Collections.Generic.List<TCubeEditorState> states = new System.Collections.Generic.List<TCubeEditorState>();
        
        internal bool Enabled = true;

        public TCubeEditor CubeEditor {
            get {
                return this.cubeEditor;
            }
        }
        
        public TEditorHistory(TCubeEditor ACubeEditor) {
            this.cubeEditor = ACubeEditor;
            this.currentIndex = -1;
        }
        
        public void SaveState(TOLAPCube ACube) {
            TCubeEditorState state;
            state = new TCubeEditorState(ref ACube);
            // A save after undo drops the redo branch. Example: with 5 states and index 2, indices
            // 4 and 3 are removed, the new state becomes index 3, and the count is 4.
            if ((this.currentIndex < (this.states.Count - 1))) {
                while ((this.currentIndex < (this.states.Count - 1))) {
                    this.states.RemoveAt((this.states.Count - 1));
                }
            }
            this.states.Add(state);
            this.currentIndex = (this.states.Count - 1);
        }
        
        public void Undo(ref TOLAPCube ACube) {
            if (!(this.IsCanUndo)) {
                return;
            }
            this.currentIndex = (this.currentIndex - 1);
            this.states[this.currentIndex].SetStateTo(ref ACube);
        }
        
        public void Redo(ref TOLAPCube ACube) {
            if (!(this.IsCanRedo)) {
                return;
            }
            this.currentIndex = (this.currentIndex + 1);
            this.states[this.currentIndex].SetStateTo(ref ACube);
        }
        
        /// <summary>
        /// State 0 is the floor, so undo never moves before the first saved snapshot. Example: with
        /// 3 states at index 1, one undo reaches 0 and then stops.
        /// </summary>
        public bool IsCanUndo {
            get {
                return ((this.currentIndex > 0) 
                            && (this.states.Count > 0));
            }
        }
        
        /// <summary>
        /// True only while a later state exists past the current index; the -1 check covers the
        /// empty history.
        /// </summary>
        public bool IsCanRedo {
            get {
                return ((this.currentIndex > -1) 
                            && (this.currentIndex < (this.states.Count - 1)));
            }
        }
        
        /// <summary>
        /// Keeps only the first snapshot as the new base without touching the cube. On an empty
        /// list the index still becomes 0, but IsCanUndo and IsCanRedo both stay false.
        /// </summary>
        public void Clear() {
            while ((this.states.Count > 1)) {
                this.states.RemoveAt(1);
            }
            this.currentIndex = 0;
        }
        
        /// <summary>
        /// Restores step 0 and moves currentIndex there, so later undo and redo start from it.
        /// </summary>
        public void UndoAll(ref TOLAPCube ACube) {
            // With nothing saved there is no base to restore, so the cube and the index are left
            // as they are.
            if ((this.states.Count == 0)) {
                return;
            }
            this.states[0].SetStateTo(ref ACube);
            this.currentIndex = 0;
        }
    }
}
