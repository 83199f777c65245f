/*
 * Extends DockPanel with a themed SDI docking layout that can be saved and restored as XML. Every
 * load passes a delegate bound once in the constructor. That delegate uses the caller-supplied
 * DeserializeDockContent when it is set, and otherwise falls back to
 * DefaultGetContentFromPersistString. LoadDockFrom clears the current contents inside a suspended
 * layout before reading, and sets IsLoadDockFromProcessed while it runs. Visibility changes for a
 * single content go through Show or the pane's close call, and then notify Grid.
 */
using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    [ToolboxItem(false)]
    [ToolboxBitmap(typeof(TDockPanel), "TDockPanel.bmp")]
    public partial class TDockPanel : DockPanel, ITDockPanel
    {
        DeserializeDockContent m_deserializeDockContentRoot;
        /// <summary>
        /// Lazily yields each content whose state is not Document. Both callers copy the results
        /// into an array or list before closing or detaching anything.
        /// </summary>
        internal IEnumerable<IDockContent> UnDocuments
        {
            get
            {
                foreach (IDockContent content in Contents)
                {
                    if (content.DockHandler.DockState == DockState.Document)
                        continue;

                    yield return content;
                }
            }
        }
        public TDockPanel()
        {
            Theme = new TPlainDockTheme((panel, state) => new RadarDockWindow(panel, state));
            IsLoadDockFromProcessed = false;
            DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            InitializeComponent();
            // The bound method reads the DeserializeDockContent property at call time, so
            // assigning that property after construction still takes effect.
            m_deserializeDockContentRoot = new DeserializeDockContent(GetContentFromPersistString);
        }
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // TDockPanel
            // 
            this.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.Name = "DockPanel"; 
            this.Size = new System.Drawing.Size(305, 237);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// True only for a non-null content whose state is neither Hidden nor Unknown. For example,
        /// a content docked left gives true and a hidden one gives false.
        /// </summary>
        internal static bool PresentOn(DockContent Arg)
        {
            return ((Arg != null) && ((Arg.DockState != DockState.Hidden) && (Arg.DockState != DockState.Unknown)));
        }
        protected internal bool ShowDockPanel(DockContent ADockContent)
        {
            // Only calls Show when the content is not currently shown, and returns whether it did.
            // A visible content is left untouched and gives false.
            if ((ADockContent.DockState == DockState.Unknown) || (ADockContent.DockState == DockState.Hidden))
            {
                ADockContent.Show(this);
                return true;
            }
            else
                return false;
        }
        protected virtual IDockContent GetContentFromPersistString(string persistString)
        {
            if (DeserializeDockContent != null)
                return DeserializeDockContent(persistString);
            else
                return DefaultGetContentFromPersistString(persistString);
        }
        [Browsable(false)]
        public DeserializeDockContent DeserializeDockContent { get; set; }
        public void LoadFromXml(string fileName)
        {
            FileStream stream = new FileStream(fileName, FileMode.Open,  FileAccess.Read);
            try
            {
                // LoadFromXml_Finished runs only if the load returns normally. The stream is
                // closed in either case.
                LoadFromXml(stream, m_deserializeDockContentRoot) ;
                LoadFromXml_Finished();
            }
            finally
            {
                stream.Close();
            }
        }

        internal void LoadFromXml_Fixed(Stream stream)
        {
            // Non-document contents are closed before the load so that it can rebuild them from
            // the stream. Open documents are kept.
            IDockContent[] cds = ( from cd in UnDocuments.Cast<IDockContent>() select cd ).ToArray();
            foreach (IDockContent cd in cds)            
               cd.DockHandler.Close();
            
            LoadFromXml(stream, m_deserializeDockContentRoot);
            LoadFromXml_Finished();
        }
        public void LoadFromXml(Stream stream)
        {
            LoadFromXml(stream, m_deserializeDockContentRoot);
            LoadFromXml_Finished();
        }

        public void SaveAsXml(Stream stream)
        {
            SaveAsXml(stream, Encoding.Unicode);
        }

        public void LoadDockFrom(string fileName)
        {
            FileStream o = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                LoadDockFrom(o); 
            }
            finally
            {
                o.Close();
            }
        }
        [DefaultValue(true)]
        internal bool IsLoadDockFromProcessed { get; set; }
        public void LoadDockFrom(Stream stream)
        {
            IsLoadDockFromProcessed = true;
            // Layout stays suspended while old contents are removed and new ones are read, so the
            // panel is laid out once at the end.
            SuspendLayout(true);
            CloseAllContents();
            LoadFromXml(stream);           
            ResumeLayout(true, true);
            IsLoadDockFromProcessed = false;
        }
        protected virtual void CloseAllDocuments()
        {
            foreach (IDockContent content1 in DocumentsToArray())
            {
                content1.DockHandler.Close();
            }
        }

        protected virtual void CloseAllContents()
        {
            List<IDockContent> l = new List<IDockContent>();
            foreach (IDockContent content in UnDocuments)
                l.Add(content);
            var olap = ((TOLAPAnalysis)this.Grid).OLAPDocumentMode;
            // A document joins the detach list only if it hides on close, is a TDockContent and
            // persists by name. For example, a hide-on-close TDockContent with
            // IsPersistStringByName false is left for CloseAllDocuments.
            foreach (IDockContent content in Documents)
            {
                if (l.Contains(content)) continue;
                if (!content.DockHandler.HideOnClose) continue;
                var dc = content as TDockContent;
                if (dc == null) continue;
                if (dc.IsPersistStringByName) l.Add(content);
            }

            foreach (IDockContent c in l.ToArray())
            {
                // Setting DockPanel to null detaches these contents from the panel rather than
                // closing them.
                c.DockHandler.DockPanel = null;
            }

            // Close any other MDI children.
            CloseAllDocuments(); 
        }
        internal void SetDockContentVisible(DockContent ADC, bool value)
        {
            if (value)
            {
                ShowDockPanel(ADC);
                this.Grid.DockContentVisibleChange();
            }
            else
            {
                // With no pane the content is not docked, so nothing is closed and Grid is not
                // notified.
                if (ADC.Pane != null)
                {
                    // This closes whichever content is active in that pane, which need not be ADC.
                    ADC.Pane.CloseActiveContent();
                    this.Grid.DockContentVisibleChange();
                }
            }
        }
    }
}
