// Stand-in for System.EnterpriseServices.Internal.IISVirtualRoot: IIS is not on these machines and
// Mono's class only throws NotImplementedException. Instead of the IIS metabase it records each
// virtual directory as a line "<name>\t<physical folder>" in a plain file, which scripts/web-start.sh
// serves at /<name>/. The file is $IIS_VROOTS, or ~/.iis-vroots when that is not set.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.EnterpriseServices.Internal
{
    public class IISVirtualRoot
    {
        static string RecordFile
        {
            get
            {
                string f = Environment.GetEnvironmentVariable("IIS_VROOTS");
                return string.IsNullOrEmpty(f)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".iis-vroots") : f;
            }
        }

        static List<string> OtherRecords(string VirtualDirectory)
        {
            List<string> res = new List<string>();
            if (File.Exists(RecordFile))
                foreach (string line in File.ReadAllLines(RecordFile))
                    if (line.Length > 0 && !line.StartsWith(VirtualDirectory + "\t", StringComparison.OrdinalIgnoreCase))
                        res.Add(line);
            return res;
        }

        public void Create(string RootWeb, string inPhysicalDirectory, string VirtualDirectory, out string Error)
        {
            string folder = Path.GetFullPath(inPhysicalDirectory);
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException(folder);
            List<string> lines = OtherRecords(VirtualDirectory);
            lines.Add(VirtualDirectory + "\t" + folder);
            File.WriteAllLines(RecordFile, lines.ToArray());
            Error = "";
        }

        public void Delete(string RootWeb, string PhysicalPath, string VirtualDirectory, out string Error)
        {
            File.WriteAllLines(RecordFile, OtherRecords(VirtualDirectory).ToArray());
            Error = "";
        }
    }
}
