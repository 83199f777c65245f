/*
 * Exposes the details axis items as a get-only IEnumerable of IDescriptionable, so callers can
 * enumerate them but not change the list through this contract.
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
    public interface IVM_DetailsAxisLayout
    {
        IEnumerable<IDescriptionable> DetailsAxisItems { get; }
    }
}
