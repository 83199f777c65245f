using System.Drawing;

namespace SydeMex.Common
{
    /// <summary>
    /// The two end colours of a gradient.
    /// </summary>
    public class TGradData
    {
        public TGradData(Color AInner, Color AInner2)
        {
            Inner = AInner;
            Inner2 = AInner2;
        }

        public Color Inner { get; set; }
        public Color Inner2 { get; set; }
    }
}
