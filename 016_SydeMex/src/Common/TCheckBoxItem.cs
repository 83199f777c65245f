#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
	/// <summary>
	/// Check-box entry carrying a typed payload; the payload does not affect the displayed text.
	/// </summary>
	internal class TCheckBoxItem<T>: TCheckBoxItemBase
	{
		T FData;
		
		public T Data 
        {
            get { return FData; }
            set { FData = value; }
        }

		public TCheckBoxItem(string AText, T AData) :
			base(AText)
		{
			FData = AData;
		}
	}
}
