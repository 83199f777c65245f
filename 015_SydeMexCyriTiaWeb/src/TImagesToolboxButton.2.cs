using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
    /// Provides an image button by default, however, it may be used with other
    /// object types as the button.
	/// </summary>
	[TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
	public class TImagesToolboxButton : TCommonToolboxButton
	{
        /// <summary>
        /// The default export name. The FileName setter treats this value like an empty one and
        /// removes the stored entry.
        /// </summary>
        private const string __FileName = "Slice";
		internal TConvertType.TKey fImageType;

        /// <summary>
        /// Sets the identity and export type that ButtonID, the file name key, the icon and the
        /// tooltip all depend on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void Init(Guid guid, TConvertType.TKey imagetype)
		{
			fID = guid;
			fImageType = imagetype;
		}

        private Guid fID;

		/// <summary>The name of the file to export (without extension)</summary>
		[DefaultValue(__FileName)]
		[Description("The name of the file to export (without extension)")]
		[UrlProperty]
		[NotifyParentProperty(true)]
        public override string FileName
		{
            // The state key includes ButtonID, which comes from fID, so Init must run before the
            // file name is read or written, or the entry is stored under a different key.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (string)fState[ButtonID + "_FileName"] ?? __FileName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Empty or default values drop the state entry so the getter falls back to
				// __FileName. Setting "" therefore reads back as "Slice", and the state holds only
				// names that differ from the default.
				if (String.IsNullOrEmpty(value) || value == __FileName)
					fState.Remove(ButtonID + "_FileName");
				else
					fState[ButtonID + "_FileName"] = value;
			}
		}

		/// <summary>Specifies whether the client-side event should be performed on the client or on the server</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public override TClientActionHandlingType HandlingType
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return base.HandlingType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { base.HandlingType = value; }
		}

		/// <summary>URL of the image to display when the button is pressed (Not used).</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override String PressedImage
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ""; } // Always disabled
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>Client script to call when the button is pressed. (Not used)</summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override String ClientScript
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return base.ClientScript; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { base.ClientScript = value; }
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override String RealImage()	//: no-localize
		{
			// An explicitly set Image takes precedence over the per-type default icon.
			if (String.IsNullOrEmpty(Image))
			{
				String SL;	//: no-localize
				switch (fImageType)
				{
					case TConvertType.TKey.ctJPG: SL = "32"; break;	//: no-localize
					case TConvertType.TKey.ctCSV: SL = "29"; break;	//: no-localize
					case TConvertType.TKey.ctHTML: SL = "30"; break;	//: no-localize
					case TConvertType.TKey.ctPDF: SL = "33"; break;	//: no-localize
					case TConvertType.TKey.ctTXT: SL = "31"; break;	//: no-localize
					case TConvertType.TKey.ctXLS: SL = "28"; break;	//: no-localize
					default: SL = ""; break;	//: no-localize
				}
				// The resource name is built from the export type, e.g. ctPDF gives
				// "TRadarGrid.R33.png" and an unlisted type gives "TRadarGrid.R.png".
				return fOwner.ImageUrl("TRadarGrid.R" + SL + ".png");	//: no-localize
			}
			else return base.Image;
		}

        public override String Tooltip
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
            {
                if (String.IsNullOrEmpty(base.Tooltip))
                {
                    // RealTooltip fills the {0} placeholder with the export type name.
                    return "Create a {0} file"; //: no-localize
                }
                else return base.Tooltip;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set
            {
                base.Tooltip = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override String RealTooltip()	//: no-localize
		{
			String S;
			switch (fImageType)
			{
				case TConvertType.TKey.ctJPG: S = "JPG"; break;	//: no-localize
				case TConvertType.TKey.ctCSV: S = "CSV"; break;	//: no-localize
				case TConvertType.TKey.ctHTML: S = "HTML"; break;	//: no-localize
				case TConvertType.TKey.ctPDF: S = "PDF"; break;	//: no-localize
				case TConvertType.TKey.ctTXT: S = "TXT"; break;	//: no-localize
				case TConvertType.TKey.ctXLS: S = "Excel"; break;	//: no-localize
				default: S = ""; break;
			}
			// Custom tooltips also go through String.Format, so literal braces in them must be
			// doubled, and only a {0} placeholder receives the type name. With the default text,
			// ctPDF gives "Create a PDF file".
			return String.Format(Tooltip, S);
		}

		/// <summary>Programmatically identifies the object. The property value is equal to the general identifier (GUID) converted to the string representation (format "D"). This identifier is irrelevant, since the button buttton object is created dynamically, and the <b>Name</b> property value serves as the button buttton identifier.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override String ButtonID	//: no-localize
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return fID.ToString(); }
            // Writes are ignored, so the ID changes only through Init.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { }
		}

		/// <summary>The flag determines whether the export button is pressed. Always FALSE.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Boolean IsPressed
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return false; }
            // Writes are discarded, so the export button never reports itself as pressed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {}
		}
	}
}
