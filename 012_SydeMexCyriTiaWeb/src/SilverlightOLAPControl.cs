/*
 * Builds the Silverlight variant of the OLAP control on top of a generic base that creates export
 * options on demand. The page lifecycle drives it: OnInit prepares buttons and hooks Page.PreLoad
 * to find the TCyriTia cube by CubeID, OnLoad registers the client callback script keyed by
 * JScriptGuid and refreshes session entries, and OnPreRender writes the control's response into a
 * hidden field. Exceptions in these stages are caught into callbackException rather than raised at
 * once. OnPreRender rethrows that stored exception on ordinary requests but keeps it during
 * callbacks.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web.Design;
using System.Security.Cryptography;
using System.Security.Policy;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The base RIA control with export options.
    /// </summary>
    public abstract class RiaOLAPControl<T> : RiaOLAPControl
        where T : TExportOptionsBase, new()
    {
        /// <summary>
        /// Stays null until Options is first read, so an unused options object is never created.
        /// </summary>
        private T _Options;

        /// <summary>
        /// Setting the basic export parameters.
        /// </summary>
        [Category("Export")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Setting the basic export parameters.")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public T Options
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The new() constraint on T is what allows default construction here; every later
                // read returns the same instance.
                if (_Options == null)
                {
                    _Options = new T();
                }
                return _Options;
            }
        }

        /// <summary>
        /// Gives the non-generic base class the typed options as TExportOptionsBase, going through
        /// Options so they are created on first use.
        /// </summary>
        internal override TExportOptionsBase OptionsInner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Options; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RiaOLAPControl()
        {
        }
    }

    /// <summary>
    /// The base Silverlight control.
    /// </summary>
    public abstract class SilverlightOLAPControl<T> : RiaOLAPControl<T>
        where T : TExportOptionsBase, new()
    {
        /// <summary>
        /// A unique identifier of the interaction between ASP.NET and Silverlight-parts of the OLAP control. 
        /// The values of this property for the interacting ASP.NET and Silverlight controls should be identical.
        /// </summary>
        [Category("Silverlight intercommunication")]
        [Editor(typeof(CommunicationGuidEditor), typeof(UITypeEditor))]
        [Description("A unique identifier of the interaction between ASP.NET and Silverlight-parts of the OLAP control. The values of this property for the interacting ASP.NET and Silverlight controls should be identical.")]
        public string CommunicationGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CommunicationGuid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _CommunicationGuid = value; }
        }

        /// <summary>
        /// With this empty default, reading JScriptGuid throws until a value is assigned.
        /// </summary>
        private string _CommunicationGuid = String.Empty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Render(HtmlTextWriter writer)
        {
            // писать текст evaluate version
            writer.Write("CyriTia evaluation version. " +
                "The version number is: " + GetType().Assembly.GetName().Version.ToString() +
                ". Click <a href=\"" + @"http://www.vendor.example/buy.aspx" + "\" target=\"_blank\">here</a> to purchase the full version.");
            // The evaluation notice is always written; the base markup is added only in design
            // mode, so at run time the control's HTML is just this notice.
            if (DesignMode)
            {
                base.Render(writer);
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return HtmlTextWriterTag.Div;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit(EventArgs e)
        {
            // Image temp-folder access is checked only on a live page, not in the designer.
            if (Page != null && !IsDesignMode) TOLAPGridGeneric.images.CheckTempAccessibility(Page);

            try
            {
                DefinePreferredLang();
                this.EnsureChildControls();
                // Custom buttons are added after EnsureChildControls and before base.OnInit runs.
                AddCustomButtons(Buttons);
                base.OnInit(e);
                if (Page != null && !DesignMode)
                {
                    // Finding the cube is deferred to PreLoad, when the page's control tree is
                    // complete; Page.FindControl is tried first, then a recursive search.
                    Page.PreLoad += delegate(object sender, EventArgs E)
                    {
                        try
                        {
                            if (Cube == null)
                            {
                                Cube = Page.FindControl(CubeID) as TCyriTia;
                                if (Cube == null)
                                {
                                    Cube = FindControlRecursive(null, CubeID) as TCyriTia;
                                }
                            }
                            if (Cube != null)
                            {
                                Cube.DoPreLoad();
                                if (Cube.Active)
                                {
                                    // State is restored only for an active cube; DoPreLoad runs in
                                    // either case.
                                    EnsureStateRestored();
                                }
                            }
                        }
                        catch (System.Exception GuessWhat)
                        {
                            // Stored instead of thrown, so PreLoad continues; OnPreRender later
                            // decides whether to raise it.
                            callbackException = GuessWhat;
                        }
                    };                            
                }
            }
            catch (System.Exception GuessWhat)
            {
                callbackException = GuessWhat;
            }
        }

        internal string JScriptGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // JavaScript identifiers cannot start with a digit, so leading digits and hyphens
                // are trimmed, then the rest is lowercased and each hyphen becomes an underscore.
                // Example: "3f2a-B1" becomes "f2a-B1", then "f2a-b1", then "f2a_b1".
                string jsG = String.IsNullOrEmpty(CommunicationGuid) ? "" : CommunicationGuid.TrimStart(new char[]{
                    '0','1','2','3','4','5','6','7','8','9','-'
                }).ToLower().Replace('-', '_');
                // A value made only of digits and hyphens, such as "123-456", trims to empty and
                // lands here, as does an empty CommunicationGuid.
                if (String.IsNullOrEmpty(jsG))
                {
                    string s = "The CommunicationGuid property of the " + ID + " control is either empty or set incorrectly. Please, set the value for this property of the ASP.Net control and of the appropriate Silverlight control as shown here: http://go.vendor.example/?way=9";
                    throw new ArgumentException(s);
                }
                return jsG;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                if (!Page.IsCallback)
                {
                    // The editor entry in session is cleared on every non-callback request, so it
                    // survives only across callbacks.
                    if (SessionState != null) SessionState.Delete(TSessionKey.olapgrid_heditor, UniqueID);
                }

                if (!this.DesignMode)
                {
                    if (Page != null && !Page.IsPostBack && !Page.IsCallback)
                    {
                        // The hierarchy entry is cleared only on the first, non-postback load of
                        // the page.
                        if (SessionState != null)
                            SessionState.Delete(TSessionKey.olapgrid_hierarchy, UniqueID);
                    }
                    string callback = Page.ClientScript.GetCallbackEventReference(this, "arg", JScriptGuid + "_rs", "context", JScriptGuid + "_rs", false);
                    // Registers two script functions named after JScriptGuid: the _sc one sends
                    // arg through the ASP.NET callback, and the _rs one passes the returned data
                    // to ReceiveCallback on the Silverlight object named by context.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), JScriptGuid, "function " + JScriptGuid + "_rs (data, context) { WebForm_GetElementById(context).Content." + JScriptGuid + "_sl.ReceiveCallback(data); " +
                        "} function " + JScriptGuid + "_sc(arg, context) { " + callback + " }", true);
                    string _PostA = Page.ClientScript.GetPostBackEventReference(this, "");

                    if (!Page.IsCallback)
                    {
                        // A fresh request code is issued on each non-callback request and mirrored
                        // into session; callbacks keep the previous one.
                        ViewState["CurrentRequestCode"] = Guid.NewGuid().ToString();
                        Page.Session["CurrentRequestCode"] = ViewState["CurrentRequestCode"];
                    }
                }
                // The cube is looked up again on every load, and Cube is replaced only when the
                // found instance differs.
                TCyriTia _Cube = Page.FindControl(CubeID) as TCyriTia;
                if (_Cube == null)
                {
                    _Cube = FindControlRecursive(null, CubeID) as TCyriTia;
                }
                if (Cube != _Cube)
                {
                    Cube = _Cube;
                }
                EnsureStateRestored();
                FillToolbox(Buttons);
            }
            catch (System.Exception GuessWhat)
            {
                callbackException = GuessWhat;
            }//end of catch
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SilverlightOLAPControl()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreRender(EventArgs e)
        {
            try
            {
                base.OnPreRender(e);
                if (!DesignMode)
                {
                    if (!Page.IsCallback)
                    {
                        if (callbackException != null)
                        {
                            // Only full requests rethrow an earlier stored failure; callback
                            // requests go on to build their response.
                            throw callbackException;
                        }
                    }
                    // The response written to the hidden field is named JScriptGuid, the same key
                    // used by the registered client script.
                    if (Active) InitSessionData();

                    // writing data of Hierarchies and Editors into the hidden field
                        Page.ClientScript.RegisterHiddenField(JScriptGuid, MakeResponse(true));
                }

            }
            catch (System.Exception GuessWhat)
            {
                // The stored exception, and any failure on an ordinary run-time request, is
                // rethrown; failures during callbacks or in design mode are kept in
                // callbackException.
                if (GuessWhat == callbackException || !DesignMode && !Page.IsCallback) throw;
                callbackException = GuessWhat;
            }
        }



    }
}
