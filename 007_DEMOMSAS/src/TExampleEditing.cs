/*
 * Sets up an OLAP grid for in-place editing: Init pivots the Product hierarchy to rows and Time to
 * columns inside one BeginUpdate/EndUpdate pair, shows the Warehouse Sales measure, turns on
 * editing and hooks an edit handler. Close unhooks that handler and sets the conditional-format
 * selection mode that Init changed back to None.
 */
using System;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using System.Windows.Forms;
using DEMO;

namespace DEMO.MSAS
{
    internal class TExampleEditing : TExample<TOLAPGrid>
    {
        public TExampleEditing(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override string DisplayName
        {
            get { return "Inplace grid editing"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrEditing.htm"; }
        }

        public override string FileDescription
        {
            get { return "html\\Editing.htm"; }
        }

        public override void Init() 
        {
            base.Init();
            Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.LeftButton;
            Grid.BeginUpdate();
            Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
            Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Time]"), TLayoutArea.laColumn);
            Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;

            _Main.GridTable.OLAPGridSettings.AllowEditing = true;
            Grid.OnSetEditText += Grid_OnSetEditText;
            Grid.EndUpdate();
        }

        /// <summary>
        /// Handler for the grid's OnSetEditText event, subscribed in Init. It only reports
        /// e.OldValue and e.NewValue in a modal message box and sets nothing on e.
        /// </summary>
        private void Grid_OnSetEditText(object Sender, TEventSetEditTextArgs e)
        {
            MessageBox.Show("The old cell value was " + e.OldValue.ToString() + Environment.NewLine
                + "the new cell value is " + e.NewValue.ToString() + "." + Environment.NewLine
                + "Press Ok to cancel the changes.");
        }

        public override void Close()
        {
            base.Close();
            Grid.OnSetEditText -= Grid_OnSetEditText;
            Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
        
        }

    }
}
