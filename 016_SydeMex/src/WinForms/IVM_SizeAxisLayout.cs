/*
 * Exposes the size axis item and its VM_SizeMember entries, a settable SizeMode, and
 * GetSizeForValue, which returns a double size for a double value.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel.DataAnnotations;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    public interface IVM_SizeAxisLayout
    {
        SizeMode SizeMode { get; set; }

        VM_Descriptionable SizeAxisItem { get; }
        IEnumerable<VM_SizeMember> SizeAxisItems { get; }

        double GetSizeForValue(double a);
    }
}
