/*
 * Renders two buttons for the grid's toolbox: one that toggles the pivot area, and one that
 * connects the grid to a server through a login panel. The pivot button takes its pressed state
 * from the owner's HTML grid, not from stored state. The connect button keeps its options in the
 * shared fState bag, keyed by ButtonID plus a suffix, and stores a value only when it differs from
 * the default. RenderContents draws the button cell and its click script. RenderLoginWindow draws
 * a hidden panel with server, database and cube inputs whose fixed element IDs are read by
 * GridClientAPI on the client. At run time that panel is filled by asking the owner's MDCube for
 * database and cube lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data.Common;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Web.SessionState;
namespace SydeMex.CyriTia.Web
{
   /// <summary>
   /// Class of toolbar element that toggles pivot area and axles on and off
   /// </summary>
   [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
   public class TPivotAreaToolboxButton : TCommonToolboxButton
   {
      /// <summary>
      /// A fixed identifier shared by every instance of this class; ButtonID returns its string
      /// form and ignores assignments, so all pivot-area buttons share one ID and one set of state
      /// keys.
      /// </summary>
      private static readonly Guid fID = new Guid("C83353BE-F7C6-4a31-9218-CF6AD584B8DD");

      /// <summary>
      /// HandlingType is a property that shows how element on "Waiting" click is handled.
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override TClientActionHandlingType HandlingType { get { return base.HandlingType; }  set { base.HandlingType = value; } }
      /// <summary>
      /// client script fur use with this element on HTML client
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override string ClientScript { get { return base.ClientScript; } set { base.ClientScript = value; } }

      /// <summary>
      /// Falls back to the owner's built-in image URL when Image is null or empty; otherwise the
      /// configured value is returned as it is, without URL resolution.
      /// </summary>
      protected override string RealImage()
      {
         if (String.IsNullOrEmpty(Image))
            return fOwner.ImageUrl("pivotareabtn.gif");
         return Image;
      }

      /// <summary>
      /// Same fallback rule as RealImage, applied to the image shown while the button is pressed.
      /// </summary>
      protected override string RealPressedImage()
      {
         if (String.IsNullOrEmpty(PressedImage))
            return fOwner.ImageUrl("pivotareabtnpressed.gif");
         return PressedImage;
      }

      /// <summary>
      /// An empty or null Tooltip falls back to a fixed English caption.
      /// </summary>
      protected override string RealTooltip()
      {
         if (String.IsNullOrEmpty(Tooltip))
            return "Pivot area On/Off";
         return Tooltip;
      }   

      /// <summary>
      /// The ID of the "pivot area on/off" button.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public override string ButtonID { get { return fID.ToString(); } set { ; } }      

      /// <summary>
      /// The pressed state is computed, not stored: it is true only when the owner has an HTMLGrid
      /// and that grid's ShowAreasMode is rsPivot, and the setter discards assignments.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override bool IsPressed { get { return fOwner.HTMLGrid != null && fOwner.HTMLGrid.ShowAreasMode == TrsShowAreasOLAPGrid.rsPivot; } set { ; } }
   }

   /// <summary>
   /// Class of toolbar element that connects grid to the server
   /// </summary>
   [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
   public class TConnectToolboxButton : TCommonToolboxButton
   {
      /// <summary>
      /// Fixed identifier for the connect button; all of its state keys are built from this value's
      /// string form.
      /// </summary>
      private static readonly Guid fID = new Guid("E45B2A8C-374E-4b9e-9146-0F019A77E40A");

      /// <summary>
      /// The ID of the "connect" button.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public override string ButtonID { get { return fID.ToString(); } set { ; } }

      /// <summary>
      /// Created once in the constructor and exposed only through a getter, so the settings object
      /// lives as long as the button.
      /// </summary>
      TLoginWindowSettings fLoginWindowSettings;

      /// <summary>
      /// Hidden from the designer because RenderContents draws only RealImage and never a pressed
      /// image.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public override string PressedImage { get { return base.PressedImage; } set { base.PressedImage = value; } }
      /// <summary>
      /// Passes straight through to the base class and is hidden from designers and serialization.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public override bool IsPressed { get { return base.IsPressed; } set { base.IsPressed = value; } }

      /// <summary>
      /// HandlingType is a property that shows how element on "Waiting" click is handled.
      /// </summary>
      [DefaultValue(TClientActionHandlingType.Callback)]
      public override TClientActionHandlingType HandlingType
      {
         get
         {
            // Reads the key ButtonID + "catType"; a missing entry casts to null and yields the
            // Callback default.
            TClientActionHandlingType? v = (TClientActionHandlingType?)fState[ButtonID + "catType"];
            if (v == null)
               return TClientActionHandlingType.Callback;
            return v.GetValueOrDefault();
         }
        set
         {   
            // The default is never stored: assigning Callback removes the key, so the getter
            // returns Callback again through the null path.
            if (value == TClientActionHandlingType.Callback)
               fState.Remove(ButtonID + "catType");
            else
               fState[ButtonID + "catType"] = value;
         }   
      }

      [DefaultValue(true)]
      [Description("If true, then pressing a \"connect\" button leads to the appearance of the nested Login Window")]
      [NotifyParentProperty(true)]
      public Boolean ShowLoginWindow
      {
         get
         {
            // Same pattern as HandlingType with the suffix "showlogin"; a missing entry means
            // true.
            bool? v = (bool?)fState[ButtonID + "showlogin"];
            if (v == null)
               return true;
            return v.GetValueOrDefault();
         }
         set
         {
            // Only false is ever written, so an untouched button carries no entry for this option
            // in fState.
            if (value == true)
               fState.Remove(ButtonID + "showlogin");
            else
               fState[ButtonID + "showlogin"] = false;
         }      
      }

      /// <summary>
      /// Private helper, not an override: it uses the owner's Connect.gif by default and otherwise
      /// resolves the configured Image against the owner control with ResolveClientUrl.
      /// </summary>
      string RealImage
      {
        get
         {
            if (String.IsNullOrEmpty(Image))
              return fOwner.ImageUrl("Connect.gif");
            return fOwner.ResolveClientUrl(Image);
         }
      }

      [Description("Login Window settings")]
      [PersistenceMode(PersistenceMode.InnerProperty)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [NotifyParentProperty(true)]
      public TLoginWindowSettings LoginWindowSettings
      {
         get { return fLoginWindowSettings; }
      }      

      /// <summary>
      /// Draws one table cell with the toolbox background and a 50pt width, places the clickable
      /// image inside it, and then asks the owner to render a separator.
      /// </summary>
      internal override void RenderContents(HtmlTextWriter writer)
      {
         writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, fOwner.ToolboxSettings.BgPath);
         writer.AddAttribute(HtmlTextWriterAttribute.Width, "50pt");
         writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
         writer.RenderBeginTag(HtmlTextWriterTag.Td);
         string script;
         // The client login window opens only when all three hold: Callback handling, no custom
         // ClientScript, and ShowLoginWindow on. For example, if ShowLoginWindow is false, the
         // generic push script is used instead.
         if (HandlingType == TClientActionHandlingType.Callback && String.IsNullOrEmpty(ClientScript) && ShowLoginWindow)
           script = "GridClientAPI.ShowLoginWindow(\"\", this, event);";
         else
           script = GeneratePushScript();
         // An empty script leaves the image without an onclick handler and with the default
         // cursor.
         if (script != "")
         {
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, script);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
         }
         if (Tooltip != "")
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, Tooltip);
         writer.AddAttribute(HtmlTextWriterAttribute.Src, RealImage);
         writer.RenderBeginTag(HtmlTextWriterTag.Img);
         writer.RenderEndTag();
         writer.RenderEndTag();
         fOwner.RenderSeparator(writer);
      }


      /// <summary>
      /// Builds the login panel as a hidden div holding a table of optional rows (error and server,
      /// database, cube) and a row with OK and Cancel buttons.
      /// </summary>
      internal void RenderLoginWindow(HtmlTextWriter writer)
      {
         List<string> Databases = new List<string>();
         List<string> Cubes = new List<string>();
         String errstr = "";
         String srcstr;
         // Queries the server only at run time with a cube present. Results arrive as a
         // pipe-separated string, so "A|B" gives the list "", "A", "B"; the leading blank lets the
         // dropdown show no choice. On failure srcstr carries the error text, which is copied into
         // errstr.
         if ((!fOwner.IsDesignMode) && (fOwner.MDCube != null))
         {
            if (!String.IsNullOrEmpty(LoginWindowSettings.ServerName))
               if (fOwner.MDCube.GetDatabasesList(LoginWindowSettings.ServerName, null, out srcstr))
               {
                  Databases.Add("");
                  Databases.AddRange(srcstr.Split('|'));
                  if (!String.IsNullOrEmpty(LoginWindowSettings.DatabaseName))
                     if (fOwner.MDCube.GetCubesList(LoginWindowSettings.ServerName, LoginWindowSettings.DatabaseName, null, out srcstr))
                        Cubes.AddRange(srcstr.Split('|'));
                     else
                        errstr = srcstr;
                  }
               else
                 errstr = srcstr;
         }
         // In design mode the server is never queried; the lists hold only the configured names,
         // so the designer shows a preview.
         if (fOwner.IsDesignMode)
         {
            if (!String.IsNullOrEmpty(LoginWindowSettings.DatabaseName))
               Databases.Add(LoginWindowSettings.DatabaseName);
            if (!String.IsNullOrEmpty(LoginWindowSettings.CubeName))
               Cubes.Add(LoginWindowSettings.CubeName);
         }
         //never remove or change this id!!!
         writer.AddAttribute(HtmlTextWriterAttribute.Id, "_LoginPanel");
         // Starts hidden; client script is expected to display it.
         writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
         writer.RenderBeginTag(HtmlTextWriterTag.Div);
         writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "5pt");
         writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "6pt");
         writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
         writer.RenderBeginTag(HtmlTextWriterTag.Table);

         if (LoginWindowSettings.IsServerNameVisible)
         {
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           //never remove or change this id!!!
           writer.AddAttribute(HtmlTextWriterAttribute.Id, "_LoginPanelErrorString");
           writer.AddStyleAttribute(HtmlTextWriterStyle.Color,"red");
           writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
           writer.RenderBeginTag(HtmlTextWriterTag.Span);
           // errstr is placed into the {0} slot of ErrorString; this error span is rendered only
           // when the server name row is visible.
           if (errstr != "")
             writer.Write(String.Format(LoginWindowSettings.ErrorString, errstr));
           writer.RenderEndTag();
           writer.RenderEndTag();//td
           writer.RenderEndTag();//tr
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           writer.Write(LoginWindowSettings.ServerLabel);
           writer.RenderEndTag();
           writer.RenderEndTag();
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           HtmlInputText n = new HtmlInputText();
           //never remove or change this id!!!
           n.ID = "_LoginPanelServerName";
           if (!String.IsNullOrEmpty(LoginWindowSettings.ServerName))
             n.Value = LoginWindowSettings.ServerName;
           n.Style.Add("WIDTH", "95%");
           // On change, the client handler runs first and then a callback to the owner with the
           // argument "_LoginPanelServerName;". fOwner_DoCallBack receives the result, with the
           // error span's ID as context.
           n.Attributes.Add("onchange",
               "GridClientAPI.LoginWindowServerName_OnChange(this, event); " +
               fOwner.Page.ClientScript.GetCallbackEventReference(fOwner, "'_LoginPanelServerName;'",
               "fOwner_DoCallBack", "'_LoginPanelErrorString'") + ";");
           n.RenderControl(writer);
           writer.RenderEndTag();
           writer.RenderEndTag();
         }

         if (LoginWindowSettings.IsDatabaseNameVisible)
         {
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           writer.Write(LoginWindowSettings.DatabaseLabel);
           writer.RenderEndTag();
           writer.RenderEndTag();
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           HtmlSelect m = new HtmlSelect();
           m.Attributes.Add("size", "1");
           m.Style.Add("WIDTH", "100%");
           //never remove or change this id!!!
           m.ID = "_LoginPanelDatabaseName";


           // Works like the server field, but sends "_LoginPanelDatabaseName;" with the context
           // "_LoginPanelErrorString_dd".
           m.Attributes.Add("onchange", 
              "GridClientAPI.LoginWindowDatabaseName_OnChange(this, event); " +
              fOwner.Page.ClientScript.GetCallbackEventReference(fOwner, "'_LoginPanelDatabaseName;'",
              "fOwner_DoCallBack", "'_LoginPanelErrorString_dd'") + ";");
           // Each database becomes an option, and the one that matches the configured name
           // ignoring case is selected. When DatabaseName is an empty string, the leading blank
           // entry matches and is selected.
           foreach (String s in Databases)
           {
              ListItem m_item = new ListItem();
              m_item.Value = s;
              m_item.Text = s;
              // The item is compared with the configured name ignoring case.
              m_item.Selected = String.Compare(s, LoginWindowSettings.DatabaseName, StringComparison.OrdinalIgnoreCase) == 0;
              m.Items.Add(m_item);
           }
           m.RenderControl(writer);
           writer.RenderEndTag();
           writer.RenderEndTag();
          }

         if (LoginWindowSettings.IsCubeNameVisible)
         {
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           writer.Write(LoginWindowSettings.CubeLabel);
           writer.RenderEndTag();
           writer.RenderEndTag();
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
           writer.RenderBeginTag(HtmlTextWriterTag.Td);
           HtmlSelect n = new HtmlSelect();
           n.Attributes.Add("size", "1");
           n.Style.Add("WIDTH", "100%");
           //never remove or change this id!!!
           n.ID = "_LoginPanelCubeName";
           // Cube options follow the same selection rule, but this dropdown has no onchange
           // callback, so a cube choice is sent only when the form is posted.
           foreach (String s in Cubes)
           {
              ListItem n_item = new ListItem();
              n_item.Value = s;
              n_item.Text = s;
              n_item.Selected = String.Compare(s, LoginWindowSettings.CubeName, StringComparison.OrdinalIgnoreCase) == 0;
              n.Items.Add(n_item);
           }
           n.RenderControl(writer);
           writer.RenderEndTag();
           writer.RenderEndTag();
         }
         writer.RenderBeginTag(HtmlTextWriterTag.Tr);
         writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
         writer.RenderBeginTag(HtmlTextWriterTag.Td);
         HtmlButton l = new HtmlButton();
         // The caption comes from a resource lookup in the grid's preferred language, or with an
         // empty language when the owner has no grid.
         l.InnerText = SydeMex.CyriTia.Common.RadarUtils.GetResStr("RsLSAlert", (fOwner.Grid!=null) ? fOwner.Grid.fPreferredLang : ""); //OK
         l.Style.Add("WIDTH", "50pt");
         // OK posts back to the owner with the argument "!OK". The "javascript:" prefix is
         // stripped because an onclick attribute already runs script.
         String s1 = fOwner.Page.ClientScript.GetPostBackEventReference(fOwner, "!OK");
         s1 = s1.Replace("javascript:", "");
         l.Attributes.Add("onclick", s1);
         l.RenderControl(writer);
         l = new HtmlButton();
         l.InnerText = SydeMex.CyriTia.Common.RadarUtils.GetResStr("RsLSCancel", (fOwner.Grid != null) ? fOwner.Grid.fPreferredLang : ""); //Cancel
         l.Style.Add("WIDTH", "50pt");
         // Cancel is handled only on the client and causes no postback or callback.
         l.Attributes.Add("onclick", "GridClientAPI.LoginWindowCancelButton_Click(this, event); ");
         l.RenderControl(writer);
         writer.RenderEndTag();
         writer.RenderEndTag();
         writer.RenderEndTag();
         writer.RenderEndTag();
      }
      
      /// <summary>
      /// Standard constructor for the "connect" button.
      /// </summary>
      public TConnectToolboxButton()
         : base()
      {
         // Each button owns a fresh settings object, which the designer fills through the
         // inner-property persistence on LoginWindowSettings.
         fLoginWindowSettings = new TLoginWindowSettings();
      }
   }
}
