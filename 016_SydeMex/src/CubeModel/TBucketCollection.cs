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
    internal class TBucketCollection : List<TBucket>
    {
        internal TBucket AddAndReturn()
        {
            TBucket b = new TBucket();
            Add(b);
            return b;
        }

        internal void SetBucketFormat(string bucketFormat, string formatString)
        {
            foreach (TBucket b in this)
                b.fFormatString = formatString;
        }
    }
}
