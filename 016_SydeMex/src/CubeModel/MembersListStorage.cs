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
    /// The IDs of the members of one level that have data in a line with the other members fixed.
    /// </summary>
    internal class MembersListStorage
    {
        internal List<int> ids = new List<int>();

        internal List<TMember> GetList(TLevel level)
        {
            List<TMember> result = new List<TMember>(ids.Count);
            foreach (int id in ids)
            {
                TMember m = level.GetMemberByID(id);
                if (m != null && !result.Contains(m)) result.Add(m);
            }
            return result;
        }
    }
}
