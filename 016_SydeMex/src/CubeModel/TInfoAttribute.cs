using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// An attribute of the members of a hierarchy: another field of the hierarchy's table shown with
    /// the member (as a column or in the tooltip).
    /// </summary>
    public partial class TInfoAttribute
    {
        internal string FDisplayName;
        internal string FUniqueName;
        internal string fDescription;
        internal string FSourceField;
        internal Type FSourceFieldType;
        internal bool FIsDisplayModeAsColumn;
        internal bool FIsDisplayModeAsTooltip;

        public TInfoAttribute()
        {
        }

        public string DisplayName
        {
            get { return FDisplayName; }
            set { FDisplayName = value; }
        }

        public string UniqueName
        {
            get { return FUniqueName; }
            set { FUniqueName = value; }
        }

        [DefaultValue(null)]
        public string Description
        {
            get { return fDescription; }
            set { fDescription = value; }
        }

        public string SourceField
        {
            get { return FSourceField; }
            set { FSourceField = value; }
        }

        public Type SourceFieldType
        {
            get { return FSourceFieldType; }
            set { FSourceFieldType = value; }
        }

        /// <summary>Shown as a column beside the member.</summary>
        [DefaultValue(false)]
        public bool IsDisplayModeAsColumn
        {
            get { return FIsDisplayModeAsColumn; }
            set { FIsDisplayModeAsColumn = value; }
        }

        /// <summary>Shown in the member's tooltip.</summary>
        [DefaultValue(false)]
        public bool IsDisplayModeAsTooltip
        {
            get { return FIsDisplayModeAsTooltip; }
            set { FIsDisplayModeAsTooltip = value; }
        }

#if !CYRITIA_WEB
        /// <summary>Where the attribute is shown (the grid's menus set it).</summary>
        public AttributeDispalyMode DisplayMode { get; set; }
#else
        /// <summary>Where the attribute is shown (the grid's menus set it): as a column or in the tooltip.</summary>
        public AttributeDispalyMode DisplayMode
        {
            get
            {
                return FIsDisplayModeAsColumn ? AttributeDispalyMode.AsColumn :
                    FIsDisplayModeAsTooltip ? AttributeDispalyMode.AsTooltip : AttributeDispalyMode.None;
            }
            set
            {
                FIsDisplayModeAsColumn = value == AttributeDispalyMode.AsColumn;
                FIsDisplayModeAsTooltip = value == AttributeDispalyMode.AsTooltip;
            }
        }
#endif

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
