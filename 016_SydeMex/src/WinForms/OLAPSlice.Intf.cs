using SydeMex.Common;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing.Design;

namespace SydeMex.WinForms
{
    [System.Diagnostics.DebuggerDisplay("OLAPSlice: DisplayName={DisplayName}, UniqueName={UniqueName}")]
    public sealed partial class OLAPSlice: ViewModel, IDescriptionable, IXmlSerializable
    {
    }
}
