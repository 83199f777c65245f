/*
 * A plain list of TGradientImage with no behavior of its own.
 */
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid {
  internal class TGradientsImage : List<TGradientImage> {
    public TGradientsImage()
      : base() {
    }
  }

}
