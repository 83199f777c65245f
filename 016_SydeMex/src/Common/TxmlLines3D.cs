/*
 * Converts a TLines3D to colour arrays: A for all sides, plus L, T, R and B. GetBack rebuilds from
 * A alone when it is set, else from the four sides.
 */
namespace SydeMex.Common {
	public class TxmlLines3D : TxmlWrapper<TLines3D> {
		public TxmlColor[] A;
		public TxmlColor[] L;
		public TxmlColor[] T;
		public TxmlColor[] R;
		public TxmlColor[] B;

		public TxmlLines3D() {
		}

		public TxmlLines3D(TLines3D AData) {
      // A null source leaves all five arrays null.
      if (AData == null) return;
			A = ConvertTo(AData.All);
			B = ConvertTo(AData.Bottom);
			L = ConvertTo(AData.Left);
			R = ConvertTo(AData.Right);
			T = ConvertTo(AData.Top);
		}

		public override TLines3D GetBack() {
			// Sides are passed in the order L, T, R, B, and a missing side stays null.
			if (A == null) return new TLines3D(ConvertTo(L), ConvertTo(T), ConvertTo(R), ConvertTo(B));
			return new TLines3D(ConvertTo(A));
		}

    internal static TxmlColor[] ConvertTo(System.Drawing.Color[] colors) {
      if (colors == null) return null;
      // An empty array also becomes null, so a zero-length side comes back null after a round
      // trip.
      if (colors.Length == 0) return null;

      TxmlColor[] R =  new TxmlColor[colors.Length];
      for (int i = 0; i < colors.Length; i++) {
        R[i] = new TxmlColor(colors[i]);
      }


			return R;
		}

    /// <summary>
    /// This is the reverse overload: each element is read back through GetBack.
    /// </summary>
    internal static System.Drawing.Color[] ConvertTo(TxmlColor[] colors) {
      if (colors == null) return null;
      if (colors.Length == 0) return null;

      System.Drawing.Color[] R = new System.Drawing.Color[colors.Length];
      for (int i = 0; i < colors.Length; i++) {
        R[i] = colors[i].GetBack();
      }


      return R;
    }
	}
}
