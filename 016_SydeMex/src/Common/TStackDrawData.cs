using System.Drawing;

namespace SydeMex.Common
{
    /// <summary>
    /// A picture built from stacked lines: a subclass measures its lines into _Bounds and paints
    /// them into _Image in InitImage.
    /// </summary>
    internal abstract class TStackDrawData
    {
        protected Rectangle _Bounds;
        protected Bitmap _Image;

        protected abstract void InitImage();

        public virtual Rectangle Bounds
        {
            get { return _Bounds; }
        }

        /// <summary>
        /// The picture, painted on first use.
        /// </summary>
        internal Image Image
        {
            get
            {
                if (_Image == null)
                    InitImage();
                return _Image;
            }
        }
    }
}
