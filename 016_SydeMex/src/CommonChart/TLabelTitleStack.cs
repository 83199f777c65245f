using System;
using System.Collections.Generic;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// A title made of a stack of captions, one per item of the list, each with the icon the
    /// derived class makes for its item; it is drawn into an image once and again after
    /// InvalideImage. A Maximum width, when set, limits the width of the stack.
    /// </summary>
    internal abstract class TLabelTitleStack : IDisposable
    {
        private readonly ISettings FSettings;
        private Image FImage;
        internal List<TDrawDataAdvanced> _drawdatas = new List<TDrawDataAdvanced>();

        protected TLabelTitleStack(ISettings ASettings, IList<IDescriptionable> AList)
        {
            FSettings = ASettings;
            ListDescriptions = AList != null ? new List<IDescriptionable>(AList) : new List<IDescriptionable>();
        }

        internal List<IDescriptionable> ListDescriptions { get; private set; }

        public Size Maximum { get; set; }

        /// <summary>
        /// Where the owner draws the stack, kept to map the item rectangles back to its own.
        /// </summary>
        public int Left { get; set; }

        public int Top { get; set; }

        /// <summary>
        /// Raised for each item after the stack is drawn by Draw(g, width), with the graphics as
        /// sender, so the owner can paint the item it focuses over it.
        /// </summary>
        internal event HandlerDataChanged<TDrawDataAdvanced> OnPaintFocused;

        public Image Image
        {
            get
            {
                if (FImage == null)
                    InitImage();
                return FImage;
            }
        }

        public int Width { get { return Image.Width; } }

        public int Height { get { return Image.Height; } }

        public void InvalideImage()
        {
            if (FImage != null)
                FImage.Dispose();
            FImage = null;
        }

        protected virtual TDrawDataAdvanced GetDrawDataAdvanced(ISettings ASettings)
        {
            return new TDrawDataAdvanced(ASettings);
        }

        /// <summary>
        /// The icon of an item; null for none.
        /// </summary>
        protected virtual Image ConvertImage(IDescriptionable ADesc)
        {
            return null;
        }

        /// <summary>
        /// Measures every caption, stacks them and draws them into the image.
        /// </summary>
        protected virtual void InitImage()
        {
            _drawdatas = new List<TDrawDataAdvanced>();
            foreach (IDescriptionable desc in ListDescriptions)
            {
                TDrawDataAdvanced dd = GetDrawDataAdvanced(FSettings);
                dd.TextSTART = desc.DisplayName;
                _drawdatas.Add(dd);
            }
            for (int i = 0; i < ListDescriptions.Count; i++)
            {
                Image icon = ConvertImage(ListDescriptions[i]);
                if (icon != null)
                    _drawdatas[i].Image = icon;
            }
            int width = 1, height = 0;
            List<Size> sizes = new List<Size>();
            foreach (TDrawDataAdvanced dd in _drawdatas)
            {
                dd.RefreshStringLimited();
                Size s = dd.MinSizeFULL;
                if (Maximum.Width > 0 && s.Width > Maximum.Width)
                    s.Width = Maximum.Width;
                sizes.Add(s);
                width = Math.Max(width, s.Width);
                height += s.Height;
            }
            FImage = new Bitmap(width, Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(FImage))
            {
                int top = 0;
                for (int i = 0; i < _drawdatas.Count; i++)
                {
                    _drawdatas[i].Rect = new Rectangle(0, top, width, sizes[i].Height);
                    TDrawRouting.DrawBackground(g, _drawdatas[i]);
                    DrawText(g, _drawdatas[i]);
                    top += sizes[i].Height;
                }
            }
        }

        public virtual void DrawText(Graphics g, TDrawDataAdvanced drawdata)
        {
            TDrawRouting.DrawTextImage(g, drawdata);
        }

        public void Draw(Graphics g)
        {
            g.DrawImage(Image, 0, 0);
        }

        /// <summary>
        /// Draws the stack AWidth wide at the origin, then lets the owner paint over each item.
        /// </summary>
        public void Draw(Graphics g, int AWidth)
        {
            Image image = Image;
            g.DrawImage(image, new Rectangle(0, 0, Math.Max(1, AWidth), image.Height),
                new Rectangle(0, 0, Math.Min(image.Width, Math.Max(1, AWidth)), image.Height), GraphicsUnit.Pixel);
            if (OnPaintFocused != null)
                foreach (TDrawDataAdvanced dd in _drawdatas)
                    OnPaintFocused(g, new TEventDataChanged<TDrawDataAdvanced>(dd));
        }

        public virtual void Dispose()
        {
            InvalideImage();
        }
    }
}
