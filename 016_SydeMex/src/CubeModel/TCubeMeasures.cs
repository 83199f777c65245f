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
    public class TCubeMeasures : List<TCubeMeasure>, IStreamedObject
    {
        /// <summary>The cube, set when the measures are read from a stream.</summary>
        internal TCyriTia FCube;

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TCubeMetadataStream.WriteMeasures(writer, this);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TCubeMetadataStream.ReadMeasures(reader, this, FCube ?? options as TCyriTia);
        }

        public TCubeMeasure Find(string uniqueName)
        {
            foreach (TCubeMeasure m in this)
                if (m.FUniqueName == uniqueName) return m;
            return null;
        }

        public TCubeMeasure FindByDisplayName(string displayName)
        {
            foreach (TCubeMeasure m in this)
                if (string.Compare(m.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return m;
            return null;
        }

        public TCubeMeasure this[string uniqueName]
        {
            get { return Find(uniqueName); }
        }
    }
}
