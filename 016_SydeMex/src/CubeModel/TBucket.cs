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
    /// One range of a discretized level: the rows whose values fall in it share one member.
    /// </summary>
    internal class TBucket
    {
        internal double fMinValue;
        internal double fMaxValue;
        internal string fDisplayName;
        internal string fFormatString;

        /// <summary>
        /// The name from a format such as "%{First} - %{Last}", the bounds formatted with the
        /// hierarchy's format string.
        /// </summary>
        internal string GetBucketName(string format)
        {
            string first = fMinValue.ToString(fFormatString ?? "");
            string last = fMaxValue.ToString(fFormatString ?? "");
            if (string.IsNullOrEmpty(format))
                return first + " - " + last;
            return format.Replace("%{First}", first).Replace("%{Last}", last);
        }
    }
}
