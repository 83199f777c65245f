using System;
using System.Drawing;
using System.Windows.Forms;

#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web.Design
#else
using SydeMex.Common;
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// The cube editor's list of the time (BI) members of a date field: a check a kind of member
    /// (year, quarter, month...). The checks go into the list item's set of kinds; while the item
    /// has a hierarchy, each change, OK and Reset are handed to the item at once (OnBIChanged,
    /// OnOkPressed, OnResetClick), which rebuilds its date hierarchy. Cancel puts the set back.
    /// </summary>
    internal class rsCubeEditBIList : Form
    {
        private readonly TRadarListItem FItem;
        private readonly TrsBITypeSet FSavedSet;
        private readonly CheckedListBox FList = new CheckedListBox();
        private bool FFilling;
        private bool FChanged;

        internal event TEventBIChanged OnBIChanged;
        internal event TEventBIChanged OnOkPressed;
        internal event TEventBIChanged OnResetClick;

        internal rsCubeEditBIList(TRadarListItem AItem)
        {
            FItem = AItem;
            if (FItem.BIMembersTypeSet == null)
                FItem.BIMembersTypeSet = new TrsBITypeSet();
            FSavedSet = new TrsBITypeSet(FItem.BIMembersTypeSet);

            Text = FItem.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 300);

            FList.CheckOnClick = true;
            FList.IntegralHeight = false;
            FList.SetBounds(8, 8, 244, 250);
            FList.ItemCheck += FList_ItemCheck;
            Controls.Add(FList);

            Button btnReset = new Button { Text = "Reset", Bounds = new Rectangle(8, 266, 75, 25) };
            btnReset.Click += btnReset_Click;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(96, 266, 75, 25) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(177, 266, 75, 25) };
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { btnReset, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            FillList();
        }

        /// <summary>The list item has a hierarchy, so the changes are applied while the list is open.</summary>
        internal bool HierExist { get; set; }

        internal DialogResult ShowEditor()
        {
            return ShowDialog();
        }

        private void FillList()
        {
            FFilling = true;
            try
            {
                FList.Items.Clear();
                foreach (TMemberData m in TDefMembers.Members)
                    FList.Items.Add(m, FItem.BIMembersTypeSet.Present(m.BIMembersType));
            }
            finally
            {
                FFilling = false;
            }
        }

        private void Raise(TEventBIChanged AEvent)
        {
            if (HierExist && AEvent != null)
                AEvent(this, new TEventBIChangedArgs(FItem));
        }

        private void FList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (FFilling) return;
            TMemberData m = (TMemberData)FList.Items[e.Index];
            if (e.NewValue == CheckState.Checked)
            {
                if (!FItem.BIMembersTypeSet.Present(m.BIMembersType))
                    FItem.BIMembersTypeSet.AddMemberData(TDefMembers.FindByBIMember(m.BIMembersType));
            }
            else
                FItem.BIMembersTypeSet.RemoveMember(m.BIMembersType);
            FChanged = true;
            Raise(OnBIChanged);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            TrsBITypeSet set = FItem.BIMembersTypeSet;
            TCubeEditorTool.ResetDefaultBIMembers(ref set);
            FItem.BIMembersTypeSet = set;
            FillList();
            FChanged = true;
            Raise(OnResetClick);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Raise(OnOkPressed);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            FItem.BIMembersTypeSet = new TrsBITypeSet(FSavedSet);
            if (FChanged)
                Raise(OnBIChanged);
        }
    }
}
