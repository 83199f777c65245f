/*
 * Exposes the shape axis item and its VM_ShapeMember entries, both get-only through this contract.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    public interface IVM_ShapeAxisLayout
    {
        VM_Descriptionable ShapeAxisItem { get; }
        IEnumerable<VM_ShapeMember> ShapeAxisItems { get; }
    }
}
