/*
 * Turns a TGradData into its Inner and Inner2 colours, held in color1 and color2, and builds a
 * TGradData from them again.
 */
namespace SydeMex.Common {
	internal class TxmlGradData : TxmlWrapper<TGradData> {
		public TxmlColor color1;
		public TxmlColor color2;

		public TxmlGradData() {
		}

		public TxmlGradData(TGradData AData) {
			this.color1 = new TxmlColor(AData.Inner);
			this.color2 = new TxmlColor(AData.Inner2);
		}

		public override TGradData GetBack() {
			return new TGradData(this.color1.GetBack(), this.color2.GetBack());
		}
	}
}
