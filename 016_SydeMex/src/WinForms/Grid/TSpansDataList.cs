namespace SydeMex.WinForms.Grid
{
	internal class TSpansDataList : TCustomSpansList
	{
		public TSpansDataList(int ACount) : base(ACount)
		{
		}

		/// <summary>
		/// Returns null instead of throwing when the item is not a TSpanData.
		/// </summary>
		public TSpanData this[int index]
		{
			get
			{
				return List[index] as TSpanData;
			}
			set
			{
				List[index] = value;
			}
		}
	}

}
