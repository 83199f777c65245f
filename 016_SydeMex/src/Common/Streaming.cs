/*
 * Wraps a value so that IxmlGetBack callers can rebuild it through GetBack. TxmlColor keeps a
 * Color as its 32-bit ARGB integer in a public field, and Color.FromArgb turns it back into a
 * Color.
 */
using System.Drawing;

namespace SydeMex.Common
{
    public abstract class TxmlWrapper<T> : IxmlGetBack
    {
        #region IxmlGetBack Members

        object IxmlGetBack.GetBack()
        {
            return GetBack();
        }

        #endregion

        public abstract T GetBack();
        public TxmlWrapper()
        {
        }
        public TxmlWrapper(T AData)
        {

        }
    }

    public class TxmlColor : TxmlWrapper<Color>
    {
        public int color;
        public TxmlColor(){}

        public TxmlColor(Color AData)
        {
            color = AData.ToArgb();
        }

        public override Color GetBack()
        {
            return Color.FromArgb(color);
        }
    }
}
