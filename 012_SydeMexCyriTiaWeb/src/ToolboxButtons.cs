/*
 * Groups a web control's built-in toolbar buttons, and a separate collection of custom buttons,
 * into one container whose settings ASP.NET persists as inner markup. The constructor creates
 * every built-in button and registers it. Registering hands the button the container's single
 * StateBag and indexes it by ButtonID in a sorted list. RCommonToolboxButton, the base of those
 * buttons, keeps Image, Tooltip, Visible and ClientScript in that shared StateBag under keys made
 * of ButtonID plus the property name. A button therefore has to be registered before those
 * properties are read or written, and its ButtonID must stay unique and unchanged after that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;
using System.Runtime.InteropServices;
using SydeMex.CyriTia;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Contains toolbar buttons 
    /// </summary>
	[System.Web.UI.ParseChildren(true)]
    [PersistChildren(false)]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ToolboxButtons 
    {
        /// <summary>
        /// One bag shared by all registered buttons. It is created here rather than taken from a
        /// page or control, and every button's stored settings sit in it side by side, told apart
        /// only by their ButtonID prefix.
        /// </summary>
        private StateBag ViewState;

        internal string callbackResult;

        /// <summary>
        /// "Save layout" button
        /// </summary>
        [Description("Contains all necessary properties for \"Save layout\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RSaveLayoutToolboxButton SaveLayoutButton
        { get { return fSaveLayoutButton; } }

        /// <summary>
        /// Each built-in button field is set once in the constructor and exposed through a get-only
        /// property. The designer and page parser therefore fill in the existing button's inner
        /// properties instead of replacing the object.
        /// </summary>
        private RSaveLayoutToolboxButton fSaveLayoutButton;

        /// <summary>
        /// "Load layout" button
        /// </summary>
        [Description("Contains all necessary properties for \"Load layout\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RLoadLayoutButton LoadLayoutButton
        { get { return fLoadLayoutButton; } }

        private RLoadLayoutButton fLoadLayoutButton;

        /// <summary>
        /// "Clear layout" button
        /// </summary>
        [Description("Contains all necessary properties for \"Clear layout\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RClearLayoutButton ClearLayoutButton
        { get { return fClearLayoutButton; } }

        private RClearLayoutButton fClearLayoutButton;

        /// <summary>
        /// "Measure" button
        /// </summary>
        [Description("Contains all necessary properties for \"Measure\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RMeasureButton MeasureButton
        { get { return fMeasureButton; } }

        private RMeasureButton fMeasureButton;

        /// <summary>
        /// "Show/hide" button
        /// </summary>
        [Description("Contains all necessary properties for \"Hide/show available panels\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RShowHidePanelsButton ShowHidePanelsButton
        { get { return fShowHidePanelsButton; } }

        private RShowHidePanelsButton fShowHidePanelsButton;

        /// <summary>
        /// "Full-Screen" button
        /// </summary>
        [Description("Contains all necessary properties for \"Full-Screen\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RFullScreenButton FullScreenButton
        { get { return fFullScreenButton; } }

        private RFullScreenButton fFullScreenButton;

        /// <summary>
        /// "Increase scale" button
        /// </summary>
        [Description("Contains all necessary properties for \"Increase scale\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RConnectScaleToolboxButton IncScaleButton
        { get { return fIncScaleButton; } }

        private RConnectScaleToolboxButton fIncScaleButton;

        /// <summary>
        /// "Decrease scale" button
        /// </summary>
        [Description("Contains all necessary properties for \"Decrease scale\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RConnectScaleToolboxButton DecScaleButton
        { get { return fDecScaleButton; } }

        private RConnectScaleToolboxButton fDecScaleButton;

        /// <summary>
        /// "Reset scale" button
        /// </summary>
        [Description("Contains all necessary properties for \"Reset scale\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RConnectScaleToolboxButton ResScaleButton
        { get { return fResScaleButton; } }

        private RConnectScaleToolboxButton fResScaleButton;

        /// <summary>
        /// "Connect" button
        /// </summary>
        [Description("Contains all necessary properties for \"Connect to source\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RConnectScaleToolboxButton ConnectButton
        { get { return fConnectButton; } }

        private RConnectScaleToolboxButton fConnectButton;

        /// <summary>
        /// "Export to JPEG" button
        /// </summary>
        [Description("Contains all necessary properties for \"Export to JPEG\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RExportToolboxButton ExportJPEGButton
        { get { return fJPEGButton; } }

        /// <summary>
        /// All six export buttons share RExportToolboxButton and differ only in the button type and
        /// GUID passed to their constructor.
        /// </summary>
        private RExportToolboxButton fJPEGButton;

        /// <summary>
        /// "Export to CSV" button
        /// </summary>      
        [Description("Contains all necessary properties for \"Export to CSV\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RExportToolboxButton ExportCSVButton
        { get { return fCSVButton; } }

        private RExportToolboxButton fCSVButton;

        /// <summary>
        /// "Export to XLS" button
        /// </summary>
        [Description("Contains all necessary properties for \"Export to XLS\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RExportToolboxButton ExportXLSButton
        { get { return fXlsButton; } }

        private RExportToolboxButton fXlsButton;

        /// <summary>
        /// "Export to HTML" button
        /// </summary>
        [Description("Contains all necessary properties for \"Export to HTML\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RExportToolboxButton ExportHTMLButton
        { get { return fHTMLButton; } }

        private RExportToolboxButton fHTMLButton;

        /// <summary>
        /// "Export to XPS" button
        /// </summary>
        [Description("Contains all necessary properties for \"Export to XPS\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RExportToolboxButton ExportXPSButton
        { get { return fXPSButton; } }

        private RExportToolboxButton fXPSButton;

        /// <summary>
        /// "Export to PDF" button
        /// </summary>
        [Description("Contains all necessary properties for \"Export to PDF\" toolbox button"),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public RExportToolboxButton ExportPDFButton
        { get { return fPDFButton; } }

        private RExportToolboxButton fPDFButton;

        /// <summary>
        /// Registered built-in buttons keyed by ButtonID. SortedList orders entries by key, so
        /// enumeration follows the ID strings, not the order of the RegisterToolItem calls in the
        /// constructor.
        /// </summary>
        public SortedList<string, RCommonToolboxButton> fToolItems = new SortedList<string, RCommonToolboxButton>();

        /// <summary>
        ///  Initialize ToolboxButtons
        /// </summary>
        public ToolboxButtons()
        {
            // This must come before the first RegisterToolItem call, because registration copies
            // this reference into each button.
            ViewState = new StateBag();

            fSaveLayoutButton = new RSaveLayoutToolboxButton();
            RegisterToolItem(fSaveLayoutButton);

            fLoadLayoutButton = new RLoadLayoutButton();
            RegisterToolItem(fLoadLayoutButton);

            fClearLayoutButton = new RClearLayoutButton();
            RegisterToolItem(fClearLayoutButton);

            // Connect, scale and export buttons share classes and are told apart by the button
            // type and fixed GUID passed in. The layout, measure, panel and full-screen buttons
            // take no arguments.
            fConnectButton = new RConnectScaleToolboxButton(TToolBoxButtonType.ConnectButton, new Guid("33543C3A-1FA4-489b-3333-04340E0D6484"));
            RegisterToolItem(fConnectButton);

            fMeasureButton = new RMeasureButton();
            RegisterToolItem(fMeasureButton);

            fShowHidePanelsButton = new RShowHidePanelsButton();
            RegisterToolItem(fShowHidePanelsButton);

            fFullScreenButton = new RFullScreenButton();
            RegisterToolItem(fFullScreenButton);

            fIncScaleButton = new RConnectScaleToolboxButton(TToolBoxButtonType.IncScaleButton, new Guid("6578D95A-4E0B-489b-A613-E2D21C8319BF"));
            RegisterToolItem(fIncScaleButton);

            fDecScaleButton = new RConnectScaleToolboxButton(TToolBoxButtonType.DecScaleButton, new Guid("7433D95A-4E0B-4208-A613-E2D21C8319BF"));
            RegisterToolItem(fDecScaleButton);

            fResScaleButton = new RConnectScaleToolboxButton(TToolBoxButtonType.ResetScaleButton, new Guid("C84B3048-4E0B-2222-9FAD-BC02E0A84225"));
            RegisterToolItem(fResScaleButton);

            fJPEGButton = new RExportToolboxButton(TToolBoxButtonType.JPEGButton, new Guid("EDA9F1D7-FDBF-489b-A613-C375DC6EB65D"));
            RegisterToolItem(fJPEGButton);

            fCSVButton = new RExportToolboxButton(TToolBoxButtonType.CSVButton, new Guid("33543C3A-4E0B-47e1-B82A-04340E0D6484"));
            RegisterToolItem(fCSVButton);

            fHTMLButton = new RExportToolboxButton(TToolBoxButtonType.HTMLButton, new Guid("7433D95A-FDBF-4208-9FAD-BC02E0A84225"));
            RegisterToolItem(fHTMLButton);

            fPDFButton = new RExportToolboxButton(TToolBoxButtonType.PDFButton, new Guid("C84B3048-1FA4-4752-8E93-E2D21C8319BF"));
            RegisterToolItem(fPDFButton);

            fXPSButton = new RExportToolboxButton(TToolBoxButtonType.XPSButton, new Guid("7433D95A-1111-2222-3333-123455678901"));
            RegisterToolItem(fXPSButton);

            fXlsButton = new RExportToolboxButton(TToolBoxButtonType.XLSButton, new Guid("0B4EC50B-C5E1-4ea3-B9EB-DB5BC6C22B1C"));

            RegisterToolItem(fXlsButton);
        }

        /// <summary>
        /// Attaches a button to this container by giving it the shared state bag and then adding it
        /// under its current ButtonID. SortedList.Add throws ArgumentException for an ID already
        /// present and ArgumentNullException for a null ID, so each button must carry a distinct,
        /// non-null ID by this point. Because fState is set first, the button's properties work as
        /// soon as it is listed.
        /// </summary>
        internal void RegisterToolItem(RCommonToolboxButton item)
        {
            item.fState = ViewState;
            fToolItems.Add(item.ButtonID, item);
        }

        /// <summary>
        /// Custom buttons are kept apart from fToolItems. Nothing in this class registers them or
        /// gives them the shared state bag.
        /// </summary>
        private RCustomToolboxButtonCollection fCustomButtons = new RCustomToolboxButtonCollection();


        [Description("Represents the collection of custom toolbox buttons.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RCustomToolboxButtonCollection CustomButtons
        {
            // Always returns the instance created at field initialization. With no setter, markup
            // fills this existing collection.
            get { return fCustomButtons; }
        }



    }

    /// <summary>
    /// Base for toolbar buttons. Most settings are stored in an externally supplied StateBag
    /// (fState) under the key ButtonID plus the property name; for a ButtonID of "X", the image
    /// path sits under "XImage". Subclasses can override RealImage and RealTooltip to supply what
    /// is shown in place of the raw stored values.
    /// </summary>
    public abstract class RCommonToolboxButton
    {
        /// <summary>
        /// Null until the owner assigns it, which RegisterToolItem does. Until then, reading or
        /// writing the StateBag-backed properties throws NullReferenceException.
        /// </summary>
        internal StateBag fState;

        /// <summary>
        /// Language hint kept for RealTooltip overrides. GetRealTooltip overwrites it on every
        /// call, and the base RealTooltip ignores it.
        /// </summary>
        internal string preferredLang = "en";

        /// <summary>
        /// Each instance starts with its own random GUID string as its ID, so two buttons left with
        /// their default IDs do not collide as keys.
        /// </summary>
        private string fGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Hook for the image actually shown. The base returns the stored Image unchanged.
        /// </summary>
        protected virtual string RealImage()
        {
            return Image;
        }

        /// <summary>
        /// Hook for the tooltip actually shown. The base returns the stored Tooltip without looking
        /// at preferredLang.
        /// </summary>
        protected virtual string RealTooltip()
        {
            return Tooltip;

        }

        /// <summary>
        /// Stores the language before calling the virtual RealTooltip, so an override sees the
        /// requested language. Reversing the two steps would make the override read the previous
        /// caller's value. The language stays set after the call returns.
        /// </summary>
        internal string GetRealTooltip(string prefLang)
        {
            preferredLang = prefLang;
            return RealTooltip();
        }

        /// <summary>
        /// the unique button ID 
        /// </summary>
        [Browsable(false),
        NotifyParentProperty(true)]
        public virtual string ButtonID
        {
            get
            {
                // The key prefix for every StateBag-backed property comes from this value.
                return fGuid;
            }
            set
            {
                // Changing the ID after settings were stored switches to a new key prefix. Values
                // saved under the old prefix are no longer found, and the owner's fToolItems entry
                // keeps the old key.
                fGuid = value;
            }
        }

        /// <summary>
        /// CustomButton unless changed, matching buttons that are not one of the built-in kinds.
        /// </summary>
        internal TToolBoxButtonType fButtonType = TToolBoxButtonType.CustomButton;

        #region ToolboxButton properties
        /// <summary>
        /// adds a url relative to the AppPath property
        /// </summary>
        [NotifyParentProperty(true),
    UrlProperty,
    Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
    DefaultValue("")]
        [Description("Relative path to the normal Toolbutton image")]
        public virtual string Image
        {
            get
            {
                // A missing key yields null from the bag, which the null-coalescing operator turns
                // into "", so an unset image reads as empty rather than null.
                return (string)fState[ButtonID + "Image"] ?? "";
            }
            set
            {
                // Null or empty removes the key instead of storing "". Reading afterwards gives ""
                // either way, and the bag holds only real values.
                if (string.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "Image");
                else
                    fState[ButtonID + "Image"] = value;
            }
        }

        /// <summary>
        /// the tooltip for this button
        /// </summary>
        [NotifyParentProperty(true),
        DefaultValue("")]
        [Description("The tooltip for this button")]
        public virtual string Tooltip
        {
            get
            {
                // Follows the same rule as Image: an absent key reads as "".
                return (string)fState[ButtonID + "Tooltip"] ?? "";
            }
            set
            {
                // Clearing the tooltip removes its key, so the getter falls back to "".
                if (string.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "Tooltip");
                else
                    fState[ButtonID + "Tooltip"] = value;
            }
        }

        internal string fCallbackFunction = "";

        /// <summary>
        /// true if this item is visible in the toolbox
        /// </summary>
        [NotifyParentProperty(true),
        DefaultValue(true)]
        [Description("true if this item is visible in the toolbox")]
        public virtual bool Visible
        {
            get
            {
                // Only false is ever stored. An absent key means visible, and casting to bool?
                // turns the missing value into null, which becomes true.
                return (bool?)fState[ButtonID + "Visible"] ?? true;
            }
            set
            {
                // Setting true deletes the key, returning to the default instead of storing a
                // redundant value. Either way, the getter then reports true.
                if (value == true)
                {
                    fState.Remove(ButtonID + "Visible");
                }
                else
                {
                    fState[ButtonID + "Visible"] = false;
                }
            }
        }

        [NotifyParentProperty(true),
        DefaultValue("")]
        [Description("")]
        public virtual string ClientScript
        {
            // Client script follows the same store-or-remove rule as Image and Tooltip, reading ""
            // when nothing is stored.
            get { return (string)fState[ButtonID + "ClientScript"] ?? ""; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "ClientScript");
                else
                    fState[ButtonID + "ClientScript"] = value;

            }
        }

        /// <summary>
        /// Unlike the other settings, the handling type lives in this field, not in the shared
        /// StateBag. It does not depend on ButtonID or fState. The field starts at the enum's zero
        /// value, because the DefaultValue attribute below only informs designers and serializers
        /// and does not initialize it.
        /// </summary>
        private TClientActionHandlingType sa;

        [NotifyParentProperty(true),
        DefaultValue(TClientActionHandlingType.Postback)]
        [Description("")]
        public virtual TClientActionHandlingType HandlingType
        {
            // Works even before registration, since it does not touch fState.
            get { return sa; }
            set { sa = value; }
        }

        #endregion
    }
	
	
}
