using System;
using System.ComponentModel;

namespace SydeMex.WinForms.Desktop.Design
{
    /// <summary>
    /// Predefined converter for outer properties in <see cref="TCubeMeasure"/> and <see cref="TCubeHierarchy"/>
    /// </summary>
    internal class TIDFieldTypeConverter :
        System.ComponentModel.StringConverter
    {
        /// <summary>
        /// Basicly returns true (us string type).
        /// </summary>
        /// <param name="context">Provides context for this specific place</param>
        /// <returns>True if a collection of standard, typesafe values is supported; false if an unknown standard value occurs.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns standard values exclusive
        /// </summary>
        /// <param name="context">Provides context for this specific value</param>
        /// <returns>false means that it is not just allowed values</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false; // user could define value themselves
        }


        /// <summary>
        /// Returns all the standart values.
        /// </summary>
        /// <param name="context">Provides context for that specific place (<see cref="TCubeHierarchy"/> or <see cref="TCubeMeasure"/>)</param>
        /// <returns>Object that contains all the standard values</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            // context.Instance is a hierarchy or a measure. If it is neither, no cube is found and
            // an empty list is returned.
            TCubeHierarchy ch = context.Instance as TCubeHierarchy;
            TCubeMeasure cm = context.Instance as TCubeMeasure;
            System.Collections.Specialized.StringCollection values = new
                System.Collections.Specialized.StringCollection();

            TOLAPCube cu = null;
            String strTable = String.Empty;

            if (ch != null)
            {
                cu = ch.Dimension.Cube as TOLAPCube;
                strTable = ch.DataTable;
            }
            // If the instance were both, the measure's cube and table would win because this runs
            // second.
            if (cm != null)
            {
                cu = cm.Cube as TOLAPCube;
                strTable = cm.DataTable;
            }
            if (cu != null)
            {
                GenericDataTable dtSelected = null;
                // Table names are compared case-sensitively and ordinally, and the first matching
                // table is used. An unknown name yields no values.
                foreach (GenericDataTable dt in cu.fDataSource.Tables)
                    if (String.Compare(strTable, dt.TableName) == 0)
                    {
                        dtSelected = dt;
                        break;
                    }

                if (dtSelected != null)
                    foreach (GenericDataColumn dc in dtSelected.Columns)
                        values.Add(dc.ColumnName);

            }
            // The list only offers suggestions: GetStandardValuesExclusive returns false, so typed
            // column names not in the list are still accepted.
            return new TypeConverter.StandardValuesCollection(values);
        }


    }

}
