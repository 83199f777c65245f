/*
 * Builds the OLAP toolbox's clickable buttons and the image settings they share. TToolboxSettings
 * holds the toolbox image URLs and, through its owning TOLAPToolbox, turns blank ones into
 * built-in image paths. TCommonToolboxButton keeps each button's options in a StateBag under keys
 * prefixed with its ButtonID. It renders itself as a table cell holding an image whose click
 * script depends on HandlingType. The two predefined buttons pin ButtonID to fixed GUIDs, supply
 * built-in images and tooltips, and read their pressed state from the owner's HTML grid. fOwner
 * and fState must be assigned before these objects are rendered or their paths and options are
 * read.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Windows;
using SydeMex.CyriTia;
using Microsoft.Win32;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    #region Helper classes
    /// <summary>
    /// The converter lets a property grid expand these settings, while any text typed for the
    /// object as a whole becomes an empty string.
    /// </summary>
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TToolboxSettings
    {
        /// <summary>
        /// Variable to store image url of the button to display list of views
        /// </summary>
        private string fStarterImage;

        /// <summary>
        /// Pointer to the OLAP Toolbox object that owns this one control.
        /// </summary>
        internal TOLAPToolbox fOwner;

        /// <summary>
        /// Variable to store image url of the closer button
        /// </summary>
        private string fCloserImage;

        /// <summary>
        /// Variable to store image url of the separator
        /// </summary>
        private string fSeparatorImage;

        /// <summary>
        /// Variable to store background image url
        /// </summary>
        private string fBgImage;

        /// <summary>
        /// The image that is used as the starter icon for the OLAP table Toolbox. The icon invokes the list of preferred views.
        /// </summary>
        /// <remarks>
        /// The image that is used as the starter icon for the OLAP table Toolbox. The icon invokes the list of preferred views.
        /// </remarks>
        [DefaultValue(""),
        Description("Relative path to the starter Toolbox image"),
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)),
        UrlProperty,
        NotifyParentProperty(true)]
        public string StarterImage
        {
            get
            {
                return fStarterImage;
            }

            set
            {
                // Both null and "" are stored as "", so the getter never returns null and the path
                // properties below can test with IsNullOrEmpty alone.
                if (String.IsNullOrEmpty(value))
                    fStarterImage = "";
                else
                {
                    fStarterImage = value;
                }
            }
        }

        /// <summary>
        /// Defines the image that is used as the closer button icon for the OLAP table Toolbox. The icon closes the the Toolbox.
        /// </summary>
        /// <remarks>
        /// Defines the image that is used as the closer button icon for the OLAP table Toolbox. The icon closes the the Toolbox.
        /// </remarks>
        [DefaultValue(""),
        Description("Relative path to the closer Toolbox image"),
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)),
        UrlProperty,
        NotifyParentProperty(true)]
        public string CloserImage
        {
            get
            {
                return fCloserImage;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                    fCloserImage = "";
                else
                    fCloserImage = value;
            }
        }

        /// <summary>
        /// Defines the image that is used as the icon of the separator.
        /// </summary>
        /// <remarks>
        /// Defines the image that is used as the icon of the separator. For example, it appears before the first line and after the last line of the Toolbox if the corresponding properties are True.
        /// </remarks>
        [DefaultValue(""),
        Description("Relative path to the separator image"),
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)),
        UrlProperty,
        NotifyParentProperty(true)]
        public string SeparatorImage
        {
            get
            {
                return fSeparatorImage;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                    fSeparatorImage = "";
                else
                {
                    fSeparatorImage = value;
                }
            }
        }

        /// <summary>
        /// Picks the URL emitted for the separator. An empty SeparatorImage falls back to the
        /// owner's built-in Separator.gif via ImageUrl; otherwise the user path goes through the
        /// owner's ResolveClientUrl. Reading it with fOwner unset throws NullReferenceException.
        /// </summary>
        internal string SeparatorPath
        {
            get
            {
                if (String.IsNullOrEmpty(SeparatorImage))
                    return fOwner.ImageUrl("Separator.gif");
                else
                    return fOwner.ResolveClientUrl(SeparatorImage);
            }
        }

        /// <summary>
        /// Defines the image that is used as the icon of the backroung image of the Toolbox.
        /// </summary>
        /// <remarks>
        /// Defines the image that is used as the icon of the backroung image of the Toolbox.
        /// </remarks>
        [DefaultValue(""),
        Description("Relative path to the backround toolbox image"),
        UrlProperty,
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)),
        NotifyParentProperty(true)]
        public string BgImage
        {
            get
            {
                return fBgImage;
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                    fBgImage = "";
                else
                {
                    fBgImage = value;
                }
            }
        }

        /// <summary>
        /// Works like SeparatorPath, with Background.png as the default. RenderContents uses it as
        /// the background of every button cell.
        /// </summary>
        internal string BgPath
        {
            get
            {
                if (String.IsNullOrEmpty(BgImage))
                    return fOwner.ImageUrl("Background.png");
                else
                    return fOwner.ResolveClientUrl(BgImage);
            }
        }

        /// <summary>
        /// Starts every URL as "" so the getters match the DefaultValue("") attributes and never
        /// yield null before a setter runs.
        /// </summary>
        public TToolboxSettings()
        {
            fStarterImage = "";
            fCloserImage = "";
            fSeparatorImage = "";
            fBgImage = "";
        }
    }

    /// <summary>
    /// Event data tied to one toolbox button: Item identifies it, while ResultValue and Handled
    /// start as null and false and are left for handlers to fill in.
    /// </summary>
    public class ToolboxItemActionArgs : EventArgs
    {
        internal TCommonToolboxButton fItem;
        private string fResult;
        private bool fHandled;

        public ToolboxItemActionArgs(TCommonToolboxButton item)
        {
          fItem = item;
        }

        public TCommonToolboxButton Item
        {
          get
          {
            return fItem;
          }
        }

        public string ResultValue
        {
          get
          {
              return fResult;
          }
          set 
          {
              fResult = value;
          }
        }

        public bool Handled
        {
          get
          {
            return fHandled;
          }
          set
          {
            fHandled = value;
          }
        }
    }
    #endregion

    #region TCommonToolboxButton
    /// <summary>
    /// Base of every toolbox button. Its image, tooltip, pressed, visible and script options live
    /// in the shared fState bag rather than in fields, each key being ButtonID plus a suffix such
    /// as "_Image". A value equal to its default is removed from the bag instead of stored, so only
    /// changed options take up state.
    /// </summary>
    public abstract class TCommonToolboxButton
    {
        private string fGuid;

        /// <summary>
        /// Not set by the constructor; the owner must assign it before any StateBag-backed property
        /// is read or written, or those accessors throw NullReferenceException.
        /// </summary>
        internal StateBag fState;

        /// <summary>
        /// Used for rendering, URL resolution, the design-mode check and the Page whose
        /// ClientScript builds the push scripts.
        /// </summary>
        internal TOLAPToolbox fOwner;

        /// <summary>
        /// Name of the client function passed to GetCallbackEventReference when HandlingType is
        /// Callback; the constructor leaves it empty.
        /// </summary>
        internal string fCallbackFunction;

        /// <summary>
        /// Kept in the plain fFileName field, unlike the image, tooltip and state options, so it is
        /// not part of fState.
        /// </summary>
        public virtual string FileName
        {
          get
          {
            return fFileName;
          }
          set
          {
            fFileName = value;
          }
        }

        /// <summary>
        /// Hooks used by RenderContents for the actual src and alt values. The base returns the
        /// stored option unchanged; the predefined buttons override them to supply built-in
        /// defaults when the option is blank.
        /// </summary>
        virtual protected string RealImage()
      {
          return Image;
      }

        virtual protected string RealPressedImage()
        {
            return PressedImage;
        }

        virtual protected string RealTooltip()
        {
            return Tooltip;
        }

        /// <summary>
        /// Variable to store the file name
        /// </summary>
        private string fFileName;

        /// <summary>
        /// Gets or sets the ID of the Toolbutton item.
        /// </summary>
        /// <remarks>
        /// Use the ButtonID property to access or set the ID of the Toolbutton item.
        /// </remarks>
        [Browsable(false), NotifyParentProperty(true)]
        public virtual string ButtonID
        {
            get
            {
                return fGuid;
            }
            // Every state key is built from this value. Changing it after options were set leaves
            // the old entries under the previous prefix, and the getters fall back to defaults, so
            // set it before the other options.
            set
            {
                fGuid = value;
            }
        }

        [DefaultValue(""),
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)), 
        NotifyParentProperty(true), 
        UrlProperty,
        Description("Relative path to the normal Toolbutton image")]
        public virtual string Image
        {
            get
            {
                // Example: with ButtonID "b1", setting Image to "x.png" stores fState["b1_Image"].
                // Setting it to null or "" removes that key, and the getter's ?? turns the missing
                // entry back into "".
                return (string)fState[ButtonID + "_Image"] ?? "";
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "_Image");
                else
                    fState[ButtonID + "_Image"] = value;
            }
        }

        [DefaultValue(""),
        Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)), 
        NotifyParentProperty(true),
        UrlProperty,
        Description("Relative path to the pressed Toolbutton image")]
        public virtual string PressedImage
        {
            get
            {
                return (string)fState[ButtonID + "_PressedImage"] ?? "";
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "_PressedImage");
                else
                    fState[ButtonID + "_PressedImage"] = value;
            }
        }

        [DefaultValue(false),
        Description("Indicates whether the given button is pressed"),
        NotifyParentProperty(true)]
        public virtual bool IsPressed
        {
            get
            {
                // Pressed is stored as the mere presence of the "_IsPressed" key; the stored true
                // is never read back, and setting false removes the key.
                return (fState[ButtonID + "_IsPressed"]) != null;
            }
            set
            {
                if (value)
                    fState[ButtonID + "_IsPressed"] = true;
                else
                    fState.Remove(ButtonID + "_IsPressed");
            }
        }

        [DefaultValue(""),
        Description("The tooltip for this button"),
        NotifyParentProperty(true)]
        public virtual string Tooltip
        {
            get
            {
                return (string)fState[ButtonID + "_Alt"] ?? "";
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "_Alt");
                else
                    fState[ButtonID + "_Alt"] = value;
            }
        }

        [DefaultValue(true),
        Description("true if this item is visible in the toolbox"),
        NotifyParentProperty(true)]
        public virtual bool Visible
        {
            get
            {
                // The bag holds an entry only for false, since setting true removes the key; a
                // missing entry means visible.
                bool? fVisible = (bool?)fState[ButtonID + "_Visible"];
                if (fVisible == null)
                    return true;
                else
                    return (bool)fVisible;
            }
            set
            {
                if (value)
                    fState.Remove(ButtonID + "_Visible");
                else
                    fState[ButtonID + "_Visible"] = false;
            }
        }

        /// <summary>
        /// Emits one td cell containing an img. Attributes added with AddAttribute and
        /// AddStyleAttribute attach to the next RenderBeginTag call, so the order of the steps
        /// decides which tag gets each one.
        /// </summary>
        virtual internal void RenderContents(HtmlTextWriter writer)
        {
            // These three attributes go on the td: every button cell gets the toolbox background
            // from ToolboxSettings.BgPath and a fixed width of 20.
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, fOwner.ToolboxSettings.BgPath);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "20");
            writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // From here on, attributes belong to the img. An empty script leaves the image with no
            // onclick and the default cursor; this happens in design mode or for a ClientOnly
            // button without ClientScript.
            string pushscr = GeneratePushScript();
            if (pushscr != "")
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, pushscr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "hand");
            }
            if (RealTooltip() != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, RealTooltip());

            // IsPressed chooses the image; the predefined buttons compute it from the grid rather
            // than from state. Both image paths pass through the owner's ResolveClientUrl.
            if (IsPressed)
                writer.AddAttribute(HtmlTextWriterAttribute.Src, fOwner.ResolveClientUrl(RealPressedImage()));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Src, fOwner.ResolveClientUrl(RealImage()));

            // Closes the img and then the td opened above, in that order, so the tags nest
            // correctly.
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        #region Custom button members
        [DefaultValue(""),
        Description(""),
        NotifyParentProperty(true)]
        public virtual string ClientScript
        {
            get
            {
                return (string)fState[ButtonID + "_ClientScript"] ?? "";
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "_ClientScript");
                else
                    fState[ButtonID + "_ClientScript"] = value;
            }
        }

        [DefaultValue(TClientActionHandlingType.Postback),
        Description(""),
        NotifyParentProperty(true)]
        public virtual TClientActionHandlingType HandlingType
        {
            get
            {
                // Only non-Postback values are stored, so a missing key means Postback, matching
                // the DefaultValue attribute.
                TClientActionHandlingType? fType = (TClientActionHandlingType?)fState[ButtonID + "_HandlingType"];
                if (fType == null)
                    return TClientActionHandlingType.Postback;
                else
                    return (TClientActionHandlingType)fType;
            }
            set
            {
                if (value == TClientActionHandlingType.Postback)
                    fState.Remove(ButtonID + "_HandlingType");
                else
                    fState[ButtonID + "_HandlingType"] = value;
            }
        }

        /// <summary>
        /// Builds the onclick script according to HandlingType; RenderContents treats "" as no
        /// click action.
        /// </summary>
        internal string GeneratePushScript()
        {
            // In the designer no page scripts are generated, so every button renders without an
            // onclick.
            if (fOwner.IsDesignMode)
            {
                return "";
            }
            switch(HandlingType)
            {
                case TClientActionHandlingType.Postback:
                    // ButtonID becomes the postback event argument, which tells the owner on
                    // postback which button was pressed.
                    return fOwner.Page.ClientScript.GetPostBackEventReference(fOwner, ButtonID.ToString());
                case TClientActionHandlingType.ClientOnly:
                    // The user script is wrapped in braces, so "alert(1)" becomes "{alert(1)}"; an
                    // empty script breaks out to the final return of "".
                    if (ClientScript != "")
                        return "{" + ClientScript + "}";
                    break;
                case TClientActionHandlingType.Callback:
                    // ButtonID is quoted so the client passes it as a JavaScript string literal.
                    // fCallbackFunction receives the server's result, and the context argument is
                    // left empty.
                    return fOwner.Page.ClientScript.GetCallbackEventReference(fOwner, "'" + ButtonID.ToString() + "'", fCallbackFunction, "");
            }
            return "";
        }

        protected TCommonToolboxButton()
        {
            // A fresh GUID per instance gives each custom button its own state key prefix, so two
            // buttons sharing one fState don't overwrite each other's options.
            fGuid = Guid.NewGuid().ToString();
            fCallbackFunction = "";
        } 
        #endregion
    }
    #endregion

    #region Predefined items

    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TAllAreasToolboxButton : TCommonToolboxButton
    {
        /// <summary>
        /// One GUID shared by every instance of this class and set once in the static constructor,
        /// so ButtonID and the state keys match across instances.
        /// </summary>
        private static Guid fID;

        /*HandlingType и ClientScript не имеют смысла на стандартных кнопках, *
         *поэтому их можно смело спрятать                                    */
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override TClientActionHandlingType HandlingType
        {
            get
            {
                return base.HandlingType;
            }
            set
            {
                base.HandlingType = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ClientScript
        {
            get
            {
                return base.ClientScript;
            }
            set
            {
                base.ClientScript = value;
            }
        }

        /// <summary>
        /// Falls back to the owner's built-in AllAreas image when Image is blank; the pressed image
        /// and the tooltip below follow the same pattern with their own defaults.
        /// </summary>
        override protected string RealImage()
      {
        if (String.IsNullOrEmpty(Image))
          return fOwner.ImageUrl("AllAreas.png");
        else
          return Image;
      }

        override protected string RealPressedImage()
        {
          if (String.IsNullOrEmpty(PressedImage))
              return fOwner.ImageUrl("AllAreasPressed.png");
          else
              return PressedImage;
      }

        override protected string RealTooltip()
        {
          if (String.IsNullOrEmpty(Tooltip))
              return "Show all areas";
          else
              return Tooltip;
      }

        /// <summary>
        /// Переопределения ID кнопки на ID-кнопки "поставщика" для соблюдения единообразия в поведении кнопки
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ButtonID
        {
            get
            {
                return fID.ToString();
            }
            // Assignments are ignored, so designer or markup values cannot change the fixed ID.
            set { }
        }

        [Browsable(false)
        ,EditorBrowsable(EditorBrowsableState.Never)
        ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsPressed
        {
            get
            {
                // Shown pressed while the owner's grid shows all areas. With no grid attached it
                // is never pressed, and the empty setter discards assigned values.
                return fOwner.HTMLGrid != null && (fOwner.HTMLGrid.ShowAreasMode == TrsShowAreasOLAPGrid.rsAll);
            }
            set{}
        }

        static TAllAreasToolboxButton()
        {
            fID = new Guid("4C8F98DD-A486-4d01-A5D9-E0A30FD57A0D");
        }
    }

    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TDataAreaToolboxButton : TCommonToolboxButton
    {
        /// <summary>
        /// A GUID distinct from TAllAreasToolboxButton's, so the two predefined buttons never share
        /// state keys.
        /// </summary>
        private static Guid fID;

        /*HandlingType и ClientScript не имеют смысла на стандартных кнопках, *
         *поэтому их можно смело спрятать                                    */
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override TClientActionHandlingType HandlingType
        {
            get
            {
                return base.HandlingType;
            }
            set
            {
                base.HandlingType = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ClientScript
        {
            get
            {
                return base.ClientScript;
            }
            set
            {
                base.ClientScript = value;
            }
        }

        /// <summary>
        /// Same fallback pattern as TAllAreasToolboxButton, using the owner's DataArea images and
        /// its own default tooltip.
        /// </summary>
        override protected string RealImage()
      {
          if (String.IsNullOrEmpty(Image))
              return fOwner.ImageUrl("DataArea.png");
          else
              return Image;
      }

        override protected string RealPressedImage()
        {
          if (String.IsNullOrEmpty(PressedImage))
              return fOwner.ImageUrl("DataAreaPressed.png");
          else
              return PressedImage;
      }

        override protected string RealTooltip()
        {
          if (String.IsNullOrEmpty(Tooltip))
              return "Show data area";
          else
              return Tooltip;
        }

        /// <summary>
        /// Переопределения ID кнопки на ID-кнопки "поставщика" для соблюдения единообразия в поведении кнопки
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ButtonID
        {
            get
            {
                return fID.ToString();
            }
            set { }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsPressed
        {
            get
            {
                // Pressed only while the grid is in data-only mode, so the two predefined buttons
                // never both read as pressed for the same grid.
                return fOwner.HTMLGrid != null && (fOwner.HTMLGrid.ShowAreasMode == TrsShowAreasOLAPGrid.rsDataOnly);
            }
            set{}
        }

        static TDataAreaToolboxButton()
        {
            fID = new Guid("65857560-9329-40de-9399-28c3c53c060b");
        }
    } 
    #endregion
}
