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
    /// A measure of the cube: a column of the fact table (or a column calculated by rows) that the
    /// controls aggregate. Every control holds a TMeasure over it.
    /// </summary>
    public partial class TCubeMeasure
    {
        internal TCyriTia FCube;
        internal string FDisplayName;
        internal string FUniqueName;
        internal string FDescription;
        // empty, not null: the cube editor and the cube trees read the folder's Length
        internal string FDisplayFolder = "";
        internal string FDataTable;
        internal string FSourceField;
        internal Type FSourceFieldType;
        internal string FDefaultFormat = "";
        internal TFunction FFunction = TFunction.stSum;
        internal bool FCalculatedByRows;
        internal bool FVisibleInTree = true;
        internal string FExpression;
        internal int fMeasureID;
        /// <summary>The measure's non-null fact values, built on demand by the desktop cube.</summary>
        internal object FDataSortedArray;

        public TCubeMeasure()
        {
        }

        internal void Init(TCyriTia cube)
        {
            FCube = cube;
        }

        [Browsable(false)]
        public TCyriTia Cube { get { return FCube; } }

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
            get { return FDescription; }
            set { FDescription = value; }
        }

        [DefaultValue("")]
        public string DisplayFolder
        {
            get { return FDisplayFolder; }
            set { FDisplayFolder = value; }
        }

        /// <summary>The name of the fact table.</summary>
        public string DataTable
        {
            get { return FDataTable; }
            set { FDataTable = value; }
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

        [DefaultValue("")]
        public string DefaultFormat
        {
            get { return FDefaultFormat; }
            set { FDefaultFormat = value; }
        }

        /// <summary>The aggregate function the controls apply by default.</summary>
        [DefaultValue(TFunction.stSum)]
        public TFunction AggregateFunction
        {
            get { return FFunction; }
            set { FFunction = value; }
        }

        [DefaultValue(false)]
        public bool CalculatedByRows
        {
            get { return FCalculatedByRows; }
            set { FCalculatedByRows = value; }
        }

        [DefaultValue(true)]
        public bool VisibleInTree
        {
            get { return FVisibleInTree; }
            set { FVisibleInTree = value; }
        }

        [DefaultValue(null)]
        public string Expression
        {
            get { return FExpression; }
            set { FExpression = value; }
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
