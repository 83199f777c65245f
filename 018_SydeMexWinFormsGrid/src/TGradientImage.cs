/*
 * A gradient of Image values, built through the TGradient<Image> constructors.
 */
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid {
  internal class TGradientImage : TGradient<Image> {
   
    public TGradientImage()
      : base() {
    }

    public TGradientImage(string AName, params Image[] images)
      : base(AName, images) {
    }
  }
}
