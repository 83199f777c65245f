using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    public class TMeasureGroup : 
        List<TMeasure>,
        IChartable,
        IDescriptionable
    {
        /// <summary>The measures of the group.</summary>
        public IList<TMeasure> Measures { get { return this; } }

        public string UniqueName { get { return ((IDescriptionable)this).UniqueName; } }

        #region IDescriptionable Members

        string IDescriptionable.DisplayName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                // Names joined by ", " with no trailing separator; an empty group yields an empty
                // string. Example: two measures give "Sales, Cost".
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < this.Count; i++)
                {
                    result.Append(this[i].DisplayName);
                    if (i < this.Count - 1)
                        result.Append(", ");
                }

                return result.ToString();
            }
        }

        string IDescriptionable.Description
        {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                // Descriptions are separated by line breaks, with none after the last.
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < this.Count; i++)
                {
                    result.Append(this[i].Description);
                    if (i < this.Count - 1)
                        result.AppendLine();
                }

                return result.ToString();
            }
        }

        string IDescriptionable.UniqueName
        {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Key is the members' unique names joined by '|' in list order, so the same
                // measures in a different order give a different key. Example: "A|B".
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < this.Count; i++)
                {
                    result.Append(this[i].UniqueName);
                    if (i < this.Count - 1)
                        result.Append('|');
                }

                return result.ToString();
            }
        }
        #endregion
    }
}
