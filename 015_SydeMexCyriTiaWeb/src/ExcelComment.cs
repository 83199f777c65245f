namespace SydeMex.CyriTia.Web
{
    internal class ExcelComment
    {
        /// <summary>
        /// Text, visibility, row and column live only in this shape, so assigning Shape replaces
        /// all of them at once.
        /// </summary>
        private CommentShape shape;              //Comment shape
        internal ExcelComment()
        {
        }

        /// <summary>
        /// Sets column number to build reference to cell comment attached to.
        /// </summary>
        internal void SetColumn(int column)
        {
            // The cast keeps only the low 16 bits, so column 65536 is stored as 0.
            shape.Column = (ushort)column;
        }

        /// <summary>
        /// Sets row number to build reference to cell comment attached to.
        /// </summary>
        internal void SetRow(int row)
        {
            // Same 16-bit cast as the column: row 65537 is stored as 1.
            shape.Row = (ushort)row;
        }

        public bool IsVisible
        {
            get { return shape.IsVisible; }
            set { shape.IsVisible = value; }
        }

        /// <summary>
        /// Returns comment shape.
        /// </summary>
        internal CommentShape Shape
        {
            get { return shape; }
            set { shape = value; }
        }
        public string Text
        {
            get { return shape.Text; }
            set { shape.Text = value; }
        }
    }
}
