#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
	/// <summary>
	/// Check-box entry whose ToString returns Text, which is what the check list displays.
	/// </summary>
	internal class TCheckBoxItemBase
	{
		string FText;
		
		public string Text 
        { 
            get {return FText;} 
            set {FText = value;} 
        }

        public TCheckBoxItemBase(string AText)
        {
            FText = AText;
        }

        public override string ToString() 
        {
            return FText;
        }
	}
}
