using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Draw data of a pivot panel item: adds an extra padding and a way to keep the layout
    /// (place, text and margins) over a paint that changes it.
    /// </summary>
    internal class TDrawDataAdvanced : TDrawData
    {
        private Rectangle FStoredRect;
        private string FStoredText;
        private int FStoredLeft, FStoredTop, FStoredRight;

        public TDrawDataAdvanced(ISettings ASettings)
            : base(ASettings)
        {
        }

        public TDrawDataAdvanced(ISettings ASettings, bool ACreateDrawDataChangeble)
            : base(ASettings, ACreateDrawDataChangeble)
        {
        }

        internal static TDrawDataAdvanced Create(ISettings ASettings)
        {
            return new TDrawDataAdvanced(ASettings);
        }

        internal static TDrawDataAdvanced Create(ISettings ASettings, bool ACreateDrawDataChangeble)
        {
            return new TDrawDataAdvanced(ASettings, ACreateDrawDataChangeble);
        }

        /// <summary>
        /// Extra room around the content, on top of the settings' own.
        /// </summary>
        public Padding Padding { get; set; }

        internal override Padding Constraints
        {
            get { return base.Constraints + Padding; }
        }

        /// <summary>
        /// Keeps the place, drawing text and margins until Restored.
        /// </summary>
        internal void Stored()
        {
            FStoredRect = Rect;
            FStoredText = DrawingText;
            FStoredLeft = MarginLeft;
            FStoredTop = MarginTop;
            FStoredRight = MarginRight;
        }

        internal void Restored()
        {
            Rect = FStoredRect;
            DrawingText = FStoredText;
            MarginLeft = FStoredLeft;
            MarginTop = FStoredTop;
            MarginRight = FStoredRight;
        }
    }
}
