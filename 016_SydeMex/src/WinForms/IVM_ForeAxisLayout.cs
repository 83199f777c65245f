/*
 * Adds foreground counterparts to the background members it inherits, so one implementer carries
 * both colour axes at once: a palette, coloured members with add and remove, a selected gradient
 * and an axis item.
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
    public interface IVM_ForeAxisLayout : IVM_BackAxisLayout
    {
        Palette ForegroundPalette { get; }

        IEnumerable<VM_ColoredMember> MembersWithColoredForeground { get; }
        VM_Descriptionable ColorForeAxisItem { get; }
        VM_ColorGradient SelectedForeColor { get; set; }

        bool HierarchyForegrounded { get; }
        void ForegroundMembers_Add(TMember AMember);
        void ForegroundMembers_Add(TMember AMember, Color AColor);
        void ForegroundMembers_Remove(TMember AMember);
    }
}
