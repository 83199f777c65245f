namespace SydeMex.WinForms
{
    /// <summary>
    /// One exported page: rows of cells taken from its own cell grid.
    /// </summary>
    internal class TPage : TGlyphList<TRow>
    {
        private int _Index;
        private TCells2Dim _Cells2Dim;

        public TPage(TExportBase AExport, TCells2Dim ACells2Dim)
            : base(AExport)
        {
            _Index = 0;
            _Cells2Dim = ACells2Dim;
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public TCells2Dim Cells2Dim
        {
            get { return _Cells2Dim; }
        }
    }
}
