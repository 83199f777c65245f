/*
 * List entries whose ToString returns Text, so a list control shows that text. The generic form
 * keeps its payload copied into Tag. Setting its Text also passes the new text to the payload when
 * the payload implements ITextProperty.
 */
namespace SydeMex.Common
{ 
	internal class TListItem
	{
		protected string _About;
		
		public object Tag;

		public TListItem()
		{
		}
		
		public TListItem(string About)
		{
			_About = About;
		}
		
		public virtual string Text 
        {
            get { return _About; }
            set { _About = value; }
        }

		public override string ToString()	
		{
			return _About;
		}

	}

	internal class TListItem<T> : TListItem
	{
		T Data_;
		
		public TListItem(string About, T AData)
			: base(About)
		{
			Data_ = AData;
			// Tag holds the same payload, so code that only has the non-generic TListItem can
			// still reach it.
			Tag = AData;
		}
		
		public T Data 
        {
            get { return Data_; }
            set 
            {
                Data_ = value; 
                Tag = value;	
            }
        }
		
		public override string Text 
        {
            get { return _About; }
            set  
            {
                 _About = value;
                 var o = Data_ as ITextProperty;
                 if (o != null)
                 {    
                    o.Text = value;
                 }
            }
        }
	}
}
