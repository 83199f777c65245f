namespace SydeMex.WinForms
{
    /// <summary>
    /// Base of the classes that split the exported cells into the pages of a composition.
    /// </summary>
    internal class TCompositor
    {
        private TExportBase _Export;
        private TCells2Dim _Cells2Dim;
        private TComposition _Composition;

        public TExportBase ExportMain
        {
            get { return _Export; }
        }

        internal TCells2Dim Cells2Dim
        {
            get { return _Cells2Dim; }
        }

        public TCompositor(TComposition cp)
        {
            _Composition = cp;
            _Export = cp.ExportMain;
            _Cells2Dim = cp.ExportMain.Cells2Dim;
        }

        public TComposition Composition
        {
            get { return _Composition; }
        }

        public virtual void Compose()
        {
        }
    }
}
