/*
 * Describes the background colour axis of a view model: its palette, the members given their own
 * colour, the selected gradient and the axis item. Members are added with or without an explicit
 * Color and removed one at a time. GetColorForValue returns a Color for any double value.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel.DataAnnotations;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    public interface IVM_BackAxisLayout
    {
        Palette BackgroundPalette { get; }

        IEnumerable<VM_ColoredMember> MembersWithColoredBackground { get; }

        VM_ColorGradient SelectedBackColor { get; set; }
        VM_Descriptionable ColorBackAxisItem { get; }

        Color GetColorForValue(double value);

        bool HierarchyBackgrounded { get; }
        void BackgroundMembers_Add(TMember AMember);
        void BackgroundMembers_Add(TMember AMember, Color AColor);
        void BackgroundMembers_Remove(TMember AMember);
        VM_ColorGradient TryGetGradient(VM_ColorGradient scb, bool isDefault);
    }
}
