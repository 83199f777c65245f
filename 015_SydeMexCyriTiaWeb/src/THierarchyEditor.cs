using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The HTML grid's member filter of a hierarchy: a dialog with the hierarchy's members as a tree
    /// of check boxes. The browser sends the editor's commands through the grid's callback
    /// ("HIERARCHY|command|..."); the editor keeps the ticks between the callbacks in the session and
    /// shows only the ticked members when the user presses OK (Apply).
    /// <para>Commands: "HIERARCHY|&lt;hierarchy&gt;" opens the dialog; "HIERARCHY|EXPAND|&lt;member&gt;"
    /// shows a member's children; "HIERARCHY|CHECK|&lt;member&gt;|1" or "|0" ticks or clears a member
    /// with its descendants; "HIERARCHY|ALLON" and "HIERARCHY|ALLOFF" tick or clear every member;
    /// "HIERARCHY|OK" applies the ticks; "HIERARCHY|ALL" closes the dialog unchanged.</para>
    /// </summary>
    internal class THierarchyEditor : IStreamedObject
    {
        private TOLAPGrid fGrid;
        private THierarchy fHierarchy;
        private string fHierarchyName = string.Empty;
        /// <summary>The members whose tick differs from their visibility in the grid.</summary>
        private readonly Dictionary<string, bool> fChecks = new Dictionary<string, bool>();
        /// <summary>The members whose children the tree shows.</summary>
        private readonly List<string> fExpanded = new List<string>();

        internal THierarchyEditor(TOLAPGrid grid)
        {
            fGrid = grid;
        }

        /// <summary>Joins the editor read from the session to the grid and its hierarchy again.</summary>
        internal void Restore(TOLAPGrid grid)
        {
            fGrid = grid;
            fHierarchy = string.IsNullOrEmpty(fHierarchyName) ? null : grid.Dimensions.FindHierarchy(fHierarchyName);
        }

        /// <summary>Lets go of the grid and the hierarchy at the end of the request.</summary>
        internal void Unload()
        {
            fGrid = null;
            fHierarchy = null;
        }

        private bool IsChecked(TMember m)
        {
            bool v;
            if (fChecks.TryGetValue(m.UniqueName, out v))
                return v;
            return m.Visible;
        }

        private void SetChecked(TMember m, bool value)
        {
            fChecks[m.UniqueName] = value;
            foreach (TMember c in m.Children)
                SetChecked(c, value);
        }

        /// <summary>Runs a command of the dialog; the result tells the grid what to send back.</summary>
        internal CallbackData ProcessCallback(string[] values)
        {
            string command = values.Length > 1 ? values[1] : string.Empty;
            switch (command)
            {
                case "EXPAND":
                    if (values.Length > 2 && !fExpanded.Contains(values[2]))
                        fExpanded.Add(values[2]);
                    return CallbackData.HierarchyEditorTree;
                case "COLLAPSE":
                    if (values.Length > 2)
                        fExpanded.Remove(values[2]);
                    return CallbackData.HierarchyEditorTree;
                case "CHECK":
                    if (fHierarchy != null && values.Length > 3)
                    {
                        TMember m = fHierarchy.FindMemberByUniqueName(values[2]);
                        if (m != null)
                            SetChecked(m, values[3] == "1");
                    }
                    return CallbackData.HierarchyEditorTree;
                case "ALLON":
                case "ALLOFF":
                    if (fHierarchy != null)
                        foreach (TMember m in fHierarchy.Levels[0].Members)
                            SetChecked(m, command == "ALLON");
                    return CallbackData.HierarchyEditorTree;
                case "OK":
                    Apply();
                    return CallbackData.PivotAndData;
                default:
                    fHierarchyName = command;
                    fHierarchy = fGrid.Dimensions.FindHierarchy(command);
                    fChecks.Clear();
                    fExpanded.Clear();
                    return fHierarchy == null ? CallbackData.Nothing : CallbackData.HierarchyEditor;
            }
        }

        /// <summary>Shows the ticked members of the hierarchy and hides the others.</summary>
        internal void Apply()
        {
            if (fHierarchy == null || fChecks.Count == 0)
                return;
            List<TMember> visible = new List<TMember>();
            foreach (TLevel l in fHierarchy.Levels)
                foreach (TMember m in l.Members)
                    if (IsChecked(m) && (m.Parent == null || !IsChecked(m.Parent)))
                        visible.Add(m);
            fGrid.BeginUpdate();
            try
            {
                fHierarchy.DoSetFilter(visible);
                fChecks.Clear();
            }
            finally
            {
                fGrid.EndUpdate();
            }
        }

        /// <summary>The dialog: the hierarchy's name, the member tree, and the OK and Cancel buttons.</summary>
        internal void Render(HtmlTextWriter writer)
        {
            if (fHierarchy == null)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, fGrid.ClientID + "_HierarchyEditor");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "CyriTiaHierarchyEditor");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderBeginTag(HtmlTextWriterTag.B);
            writer.WriteEncodedText(fHierarchy.DisplayName);
            writer.RenderEndTag();
            RenderCommand(writer, "ALLON", RadarUtils.GetResStr("rsSelectAll", fGrid.fPreferredLang) ?? "All");
            RenderCommand(writer, "ALLOFF", RadarUtils.GetResStr("rsClearAll", fGrid.fPreferredLang) ?? "None");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, fGrid.ClientID + "_HierarchyEditorTree");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            DoRenderTree(writer);
            writer.RenderEndTag();
            RenderCommand(writer, "OK", RadarUtils.GetResStr("rs_OK", fGrid.fPreferredLang) ?? "OK");
            RenderCommand(writer, "ALL", RadarUtils.GetResStr("rs_Cancel", fGrid.fPreferredLang) ?? "Cancel");
            writer.RenderEndTag();
        }

        private void RenderCommand(HtmlTextWriter writer, string command, string caption)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, caption);
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "CyriTiaHierarchyEditor('" + fGrid.ClientID + "', '" + command + "')");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        /// <summary>The member tree: the top members, and the children of the members opened.</summary>
        internal void DoRenderTree(HtmlTextWriter writer)
        {
            if (fHierarchy == null || fHierarchy.Levels == null || fHierarchy.Levels.Count == 0)
                return;
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (TMember m in fHierarchy.Levels[0].Members)
                RenderMember(writer, m);
            writer.RenderEndTag();
        }

        private void RenderMember(HtmlTextWriter writer, TMember m)
        {
            string name = HttpUtility.JavaScriptStringEncode(m.UniqueName);
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            if (m.Children.Count > 0)
            {
                bool open = fExpanded.Contains(m.UniqueName);
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "CyriTiaHierarchyEditor('" + fGrid.ClientID + "', '" + (open ? "COLLAPSE" : "EXPAND") + "', '" + name + "')");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(open ? "-" : "+");
                writer.RenderEndTag();
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            if (IsChecked(m))
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "CyriTiaHierarchyEditor('" + fGrid.ClientID + "', 'CHECK', '" + name + "', this.checked ? '1' : '0')");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.WriteEncodedText(m.DisplayName);
            if (m.Children.Count > 0 && fExpanded.Contains(m.UniqueName))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                foreach (TMember c in m.Children)
                    RenderMember(writer, c);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgASPHierEditor);
            TStreamUtils.WriteString(writer, fHierarchyName);
            TStreamUtils.WriteInt32(writer, fChecks.Count);
            foreach (KeyValuePair<string, bool> c in fChecks)
            {
                TStreamUtils.WriteString(writer, c.Key);
                TStreamUtils.WriteBoolean(writer, c.Value);
            }
            TStreamUtils.WriteInt32(writer, fExpanded.Count);
            foreach (string e in fExpanded)
                TStreamUtils.WriteString(writer, e);
            TStreamUtils.WriteTag(writer, Tags.tgASPHierEditor_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgASPHierEditor);
            fHierarchyName = TStreamUtils.ReadString(reader);
            fChecks.Clear();
            for (int i = TStreamUtils.ReadInt32(reader); i > 0; i--)
            {
                string key = TStreamUtils.ReadString(reader);
                fChecks[key] = TStreamUtils.ReadBoolean(reader);
            }
            fExpanded.Clear();
            for (int i = TStreamUtils.ReadInt32(reader); i > 0; i--)
                fExpanded.Add(TStreamUtils.ReadString(reader));
            TStreamUtils.CheckTag(reader, Tags.tgASPHierEditor_EOT);
        }
    }
}
