/*
 * A list item built with null as the base constructor's third argument and with its date-time
 * emulation flag set. SetItemType turns it into an itUDDateTime item, resets its member types to
 * the defaults, shows its button, marks its table as changed and notifies the editor's manager.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Web;
namespace SydeMex.CyriTia.Web.Design
{
	internal class TRadarListItemDataTime : TRadarListItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TRadarListItemDataTime(TCubeEditor ACubeEditor, TRadarList ARL, TCubeTable ACubeTable)
		: base(ACubeEditor, ARL, null, ACubeTable)
		{
            _DateTimeEmulator = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetItemType()
        {
            _DateTimeEmulator = true;
            ItemsType = TItemsType.itUDDateTime;
            TCubeEditorTool.ResetDefaultBIMembers(ref _BIMembersTypeSet);
            _Button.Visible = true;
            _Button.Parent = this;
            _Button.BringToFront();
            _Button.Click += new EventHandler(_Button_Click);
            CubeTable.WasChanged = true;
            CubeEditor.Manager.AfterManaring(this, new TEventAfterManageringArgs());
        }

    }
}
