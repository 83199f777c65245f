/*
 * XML wrappers that save a colour scheme, an activity kind or a format kind as its integer key.
 * GetBack turns the stored key back into a shared instance through that type's Dict. When the key
 * is unknown, it returns a fixed default instead: Rainbow, Gradient or BackColor.
 */
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms.Grid
{
    public class TxmlColorSchemes : TxmlWrapper<TColorSchemes>
    {
        public int Data;

        public TxmlColorSchemes()
        {
        }

        /// <summary>
        /// AData must be non-null; only its key is stored, as an int.
        /// </summary>
        public TxmlColorSchemes(TColorSchemes AData)
        {
            this.Data = (int)AData.Key;
        }

        public override TColorSchemes GetBack()
        {
            // If the saved integer is not a key in Dict, no exception is thrown and Rainbow is
            // returned instead.
            TColorSchemes.TKey data=(TColorSchemes.TKey)this.Data;
            if (TColorSchemes.Dict.ContainsKey(data))
                return TColorSchemes.Dict[data];
            return TColorSchemes.Rainbow;
        }
    }

   public class TxmlActivityKind : TxmlWrapper<TActivityType>
   {
       public int Data;

       public TxmlActivityKind()
       {
       }

       public TxmlActivityKind(TActivityType AData)
       {
           this.Data = (int)AData.Key;
       }

       public override TActivityType GetBack()
       {
           // An unknown key falls back to Gradient, the same activity kind that
           // TConditionalCommand uses by default.
           TActivityType.TKey data = (TActivityType.TKey)this.Data;
           if (TActivityType.Dict.ContainsKey(data))
               return TActivityType.Dict[data];
           return TActivityType.Gradient;
       }
   }

   public class TxmlFormatKind : TxmlWrapper<TFormatType>
   {
       public int Data;

       public TxmlFormatKind()
       {
       }

       public TxmlFormatKind(TFormatType AData)
       {
           // A null format kind is saved as 0. GetBack then returns Dict's entry for key 0 if it
           // has one, otherwise BackColor.
           if (AData == null)
           {
               Data = 0;
               return;
           }

           this.Data = (int)AData.Key;
       }

       public override TFormatType GetBack()
       {
           TFormatType.TKey data = (TFormatType.TKey)this.Data;
           if (TFormatType.Dict.ContainsKey(data))
               return TFormatType.Dict[data];
           return TFormatType.BackColor;
       }
   }
}
