/*
 * Base class for a web OLAP grid control that handles page lifecycle, toolbox and context-menu
 * postbacks, saving and uploading state, and chart filters. OnInit hooks the page's InitComplete
 * event, and OnUnload stores an ImmanentGrid snapshot in the page cache. Postback arguments are
 * split on '|' into a command name and parameters and sent to state download or custom menu
 * handlers. Public events (ToolboxItemAction, OnDrillthrough, OnContextMenuClick) are raised
 * through internal Do/On helpers, which report whether a subscriber ran or handled the action.
 * Toolbox state lives in the Buttons collection, and FillToolbox copies it into the ToolBox list.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Drawing;
using System.Xml.Serialization;
using System.Web.Caching;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Class-ancestor for the OLAP Grid component.
    /// </summary>
    public abstract partial class TOLAPGridGeneric : TCustomOLAPGrid
    {
        const string _SydeMexSupport = "support@vendor.example";
        private bool _IsDispose = false;
        private bool _initCompleted;
        internal MembersCallbackData memberCallbackData;
        private bool IsRestored;
        private bool fStateFlag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit(EventArgs e)
        {
            // The base initialization runs first. The InitComplete subscription is skipped at
            // design time or when the control has no page.
            base.OnInit(e);
            if (Page != null && !IsDesignMode)
            {
                images.CheckTempAccessibility(Page);
                Page.InitComplete += new EventHandler(PageInitCompleted);
            }
        }
        /// <summary>
        /// If true, the 'Measures' node in the Cube Structure tree will be expanded by default
        /// </summary>
        [
         Category("Cube Structure Tree"),
         DefaultValue(false),
         Description("If true, the 'Measures' node in the Cube Structure tree will be expanded by default")
        ]
        public bool ExpandMeasuresNode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Indicates whether this instance has already been disposed.
        /// </summary>
        public bool IsDispose
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _IsDispose; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            // The flag is set before base disposal, so IsDispose already reads true during
            // base.Dispose.
            _IsDispose = true;
            base.Dispose();
        }
        /// <summary>
        /// If true, the callback fix will be enabled.
        /// </summary>
        [
         EditorBrowsable(EditorBrowsableState.Never),
         Browsable(false)
        ]
        public bool EnableCallbackFix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        ToolboxButtons fButtons = new ToolboxButtons();
        internal Rectangle FSelection = Rectangle.Empty;

        TGenericMenu mnu = new TGenericMenu();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPGridGeneric()
        {
            // These values match the DefaultValue attributes on HideDimensionNameIfPossible and
            // ExpandMeasuresNode, so the designer does not persist them when they are left
            // unchanged.
            HideDimensionNameIfPossible = true;
            EnableCallbackFix = true;
            ExpandMeasuresNode = false;
        }

        [Browsable( false )]
        public object Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// If true, the dimension names will be hidden for the dimensions containing the only one hierarchy.
        /// </summary>
        [Category("Cube Structure Tree"),
         DefaultValue(true),
         Description("If true, the dimension names will be hidden for the dimensions containing the only one hierarchy.")
        ]
        public bool HideDimensionNameIfPossible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Contains properties for all toolbox buttons.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("ToolBox")]
        [Description("Contains properties for all toolbox buttons")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ToolboxButtons Buttons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fButtons; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void InitChartAreas(RCell rcell, ICell cell) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void InitChartCellset(RCellset rcellset) { }
        /// <summary>
        /// Occurs when a user clicks on a toolbox button.
        /// </summary>
        [Category("Toolbox")]
        [Description("Occurs when a user fulfills the action on a toolbox item (for example, presses a button)")]
        public event GridToolboxItemActionHandler ToolboxItemAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool OnToolboxItemAction(GridToolboxItemActionArgs e)
        {
            // Returns true whenever at least one handler is attached, whatever the handler did,
            // and false when there is none.
            if (ToolboxItemAction != null)
            {
                ToolboxItemAction(this, e);
                return true;
            }
            else
                return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckAJAXUpdatePanel()
        {
            // Walks every ancestor up to the root, so an UpdatePanel at any depth is detected, not
            // just the direct parent.
            for (System.Web.UI.Control P = Parent; P != null; P = P.Parent)
            {
                if (P is UpdatePanel)
                {
                    throw new Exception("This operation can't be completed if the OLAP control is placed inside the AJAX Extensions UpdatePanel. Please remove the toolbox from there.");
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void HandlePostback(string eventArgument)
        {
            // The container check runs before the argument is parsed, so no command is acted on
            // inside an UpdatePanel.
            CheckAJAXUpdatePanel();
            // The argument has the form "command|p1|p2". For "savestate", p2 is the download file
            // name without extension. For "custommenuaction", p1 is the menu id and p2 is a flat
            // cell index.
            string[] args = eventArgument.Split('|');
            if (args[0] == "savestate")
            {
                // Content, body and headers are all cleared, so only the XML state reaches the
                // client as an attachment.
                Page.Response.ClearContent();
                Page.Response.Clear();
                Page.Response.ClearHeaders();
                Page.Response.ContentType = "APPLICATION/OCTET-STREAM";
                Page.Response.AppendHeader("Content-Disposition",
                  "Attachment; Filename=\"" + args[2] + ".xml\"");
                Page.Response.AppendHeader("Cache-Control", "maxage=0");
                Page.Response.AppendHeader("Pragma", "public");

                Serializer.WriteXML(Page.Response.OutputStream);
                Page.Response.Flush();
                // Response.End stops the request, so nothing after the download runs for this
                // postback.
                Page.Response.End();
            }
            else if (args[0] == "custommenuaction" )
            {
                int r;
                // The flat index is split by the column count into quotient c and remainder r. For
                // example, index 13 with 5 columns gives c = 2 and r = 3, and the cell fetched is
                // Cells(3, 2).
                int c = Math.DivRem(Convert.ToInt32(args[2]), FCellSet.ColumnCount, out r);
                ICell cell = CellSet.Cells(r, c);
                DoContextMenuClick(args[1], cell);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string MakeErrorResponse(Exception E)
        {
            // The exception is wrapped in an ErrorData bound to this grid and serialized with
            // OLAPResponse.GetSendData, so the client gets an error in the same format as normal
            // replies.
            var R = new OLAPResponse
            {
                ErrorData = new ErrorData(E, this)
            };
            return OLAPResponse.GetSendData(R);
        }
        /// <summary>
        /// Occurs when a user performs 'Drillthrough' operation.
        /// </summary>
        public event DrillthroughActionEvent OnDrillthrough;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When the flag set in the constructor is on, the embedded client script resource is
            // registered for the page on every load.
            if (EnableCallbackFix)
                Page.ClientScript.RegisterClientScriptResource(typeof(TOLAPGridGeneric), "SydeMex.CyriTia.Web.CallbackFix.js");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUnload(EventArgs e)
        {
            // A snapshot is cached only outside design mode, with a page present and after
            // _initCompleted has been set. Otherwise, unloading stores nothing.
            if (!DesignMode && Page != null && _initCompleted)
            {
                var immanent = new ImmanentGrid();
                immanent.FromGrid(this);
                // The cache key joins the session working directory name with the control's
                // UniqueID. The 15-minute sliding expiration removes the snapshot after 15 minutes
                // without access.
                if (SessionState != null)
                    Page.Cache.Insert(SessionState.WorkingDirectoryName + UniqueID, immanent, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration, new TimeSpan(0, 15, 0),
                        CacheItemPriority.AboveNormal, null);
            }
            base.OnUnload(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool DoDrillthrough(System.Data.DataSet DS)
        {
            // Without a subscriber this returns false. Otherwise it returns whatever the handler
            // put in Handled.
            if (OnDrillthrough != null)
            {
                var a = new DrillthroughActionArgs(DS);
                OnDrillthrough(this, a);
                return a.Handled;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Gets the current set of toolbox buttons.
        /// </summary>
        [Browsable( false )]
        public List<RToolBoxButton> ToolBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return toolBox; }
        }

        /// <summary>
        /// Stays null until FillToolbox runs, so ToolBox returns null before that.
        /// </summary>
        List<RToolBoxButton> toolBox = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddCustomButtons(ToolboxButtons buttons)
        {
            // Each custom button is registered into this grid's own Buttons collection, even when
            // the argument is another ToolboxButtons instance.
            foreach( RCustomToolboxButton b in buttons.CustomButtons )
                Buttons.RegisterToolItem(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FillToolbox(ToolboxButtons buttons)
        {
            // A new list is built on each call, so earlier entries are dropped, not merged.
            toolBox = new List<RToolBoxButton>();
            foreach (var val in buttons.fToolItems)
            {
                var b = val.Value;
                // The tooltip is resolved for fPreferredLang when the list is built, so a later
                // language change is not reflected until FillToolbox runs again.
                var newBtn = new RToolBoxButton(this, b.ButtonID,
                    b.GetRealTooltip(fPreferredLang), b.Image, b.ClientScript, b.Visible, b.HandlingType, b.fButtonType);
                // Only file-type buttons have a FileName to copy, and other buttons keep the
                // RToolBoxButton default.
                var fileButton = b as RFileToolboxButton;
                if (fileButton!=null)
                {
                    newBtn.FileName = fileButton.FileName;
                }
                toolBox.Add(newBtn);
            }
        }
        /// <summary>
        /// The client side script which is to be executed by the callback procedure that updates the OLAP Grid data.
        /// </summary>
        [DefaultValue(""),
         Description("The client side script which is to be executed by the callback procedure that updates the OLAP Grid data."),
         Category("Behavior")
        ]
        public string ClientCallbackFunction { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Email of the technical support service. This address will be displayed in the "To:" field when
        /// sending a mail containing the information about the error a user got while working with a component.
        /// </summary>
        [DefaultValue(_SydeMexSupport),
         Description("Email of the technical support service. This address will be displayed in the \"To:\" field when sending a mail containing the information about the error a user got while working with a component.")
        ]
        public string SupportEMail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // When no value is stored, the built-in address constant is returned.
                if (ViewState["SupportEMail"] == null)
                    return _SydeMexSupport;
                else
                    return (string)ViewState["SupportEMail"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting the default address or an empty value removes the entry, so view state
                // only holds a custom address. Setting "" makes the getter return the default
                // again.
                if (value == _SydeMexSupport || string.IsNullOrEmpty(value))
                    ViewState.Remove("SupportEMail");
                else
                    ViewState["SupportEMail"] = value;
            }
        }
        /// <summary>
        /// Occurs when a user clicks a custom context menu item.
        /// </summary>
        [Description("Fired upon mouse-click on the custom menu item added through the OnShowContextMenu event handler.")]
        [Category("Behavior")]
        public event ContextMenuClickHandler OnContextMenuClick;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DoContextMenuClick(string menuid, ICell cell)
        {
            // A click with no handler throws instead of being ignored.
            if (OnContextMenuClick == null)
                throw new Exception("To handle a click on a custom menu item, you need to write an OnContextMenuClick event handler.");
            var args = new ContextMenuClickArgs(menuid, cell);
            OnContextMenuClick(this, args );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UploadStateFile(string state)
        {
            // The request is marked for a pivot and data refresh before either path runs, so both
            // the XML and the encoded input lead to a full update.
            callbackData = CallbackData.PivotAndData;
            // Input that starts with the exact XML declaration is treated as plain XML and given
            // to the serializer. Any other input is treated as encoded and decoded into bytes.
            if (state.StartsWith(@"<?xml version=""1.0""?>"))
            {
                Serializer.XMLString = state;
                return;
            }
            using (var str = new System.IO.MemoryStream())
            {
                var reader = new MyXmlSerializationReader();
                var Data = reader.DecodeBytes(state);
                str.Write(Data, 0, Convert.ToInt32(Data.Length));
                str.Flush();
                // The stream is rewound before Load so that loading starts from the first decoded
                // byte.
                str.Position = 0;
                var A = new System.IO.StreamReader(str);
                A.ReadToEnd();
                str.Position = 0;
                Load(str);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ApplyChartMemberFilter(string[] members)
        {
            var cname = "";
            TLevel level = null;
            var updatedHierarchies = new List<THierarchy>();
            foreach (var item in members)
            {
                // Each entry is "levelName|memberName". The level is looked up again only when the
                // name differs from the previous entry. For example, "A|x", "A|y", "B|z" needs two
                // FindLevel calls.
                var dparts = item.Split('|');
                if (dparts[0] != cname)
                {
                    cname = dparts[0];
                    level = Dimensions.FindLevel(cname);
                    // Each hierarchy is opened for update and has DoSetFilter(false) applied only
                    // once, even when several levels or non-adjacent entries refer to it.
                    if (!updatedHierarchies.Contains(level.Hierarchy))
                    {
                        level.Hierarchy.BeginUpdate();
                        level.Hierarchy.DoSetFilter(false);
                        updatedHierarchies.Add(level.Hierarchy);
                    }
                }
                var member = level.FindMember(dparts[1]);
                // Every listed member is made visible.
                member.Visible = true;
            }
            // Each hierarchy opened above gets exactly one EndUpdate, which pairs with its single
            // BeginUpdate.
            foreach (var h in updatedHierarchies)
                h.EndUpdate();
            callbackData = CallbackData.PivotAndData;

        }

        #region WritebackHandler
        TOLAPGridGeneric.WritebackHandler WritebackException;
        #endregion
        internal Dictionary<string, string> callbackExceptionData;
        System.Exception _callbackException;
    }
}
