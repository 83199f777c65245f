using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs a demo (out/DEMO.MSAS or out/DEMO.DESKTOP) through its own Main, from a copy of its
    /// output folder with the DemoHost helper beside the exe, and gives the cell set each selected
    /// example showed: the rows, each a list of cell texts.
    /// </summary>
    public static class Demo
    {
        /// <summary>
        /// Of the last run, what each example drew (DemoHost's lines by their first word): "screen",
        /// the dark pixels and the hash of what its control showed, after and before its button;
        /// "panels", the pivot panels the form showed; "panes", the dock panes it showed; "labels", a chart's
        /// members in the order of its points; "format", the values of the cells a grid's conditional formatting gives rules to.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string[]>> Drawn = new Dictionary<string, Dictionary<string, string[]>>();

        public static Dictionary<string, List<string[]>> Run(string demo, params string[] examples)
        {
            return Run(demo, 1, examples);
        }

        /// <summary>As Run, the demo started the given number of times in the same folder (it keeps its files there); the last start gives the cells.</summary>
        public static Dictionary<string, List<string[]>> Run(string demo, int starts, params string[] examples)
        {
            string dir = Repo.NewTempFolder();
            try
            {
                string from = Path.Combine(Repo.Root, "out", demo);
                foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                {
                    string to = Path.Combine(dir, file.Substring(from.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(file, to);
                }
                File.Copy(Repo.Out("DemoHost", "DemoHost.exe"), Path.Combine(dir, "DemoHost.exe"));
                string output = null;
                for (int i = 0; i < starts; i++)
                {
                    int rc = Repo.Run(Path.Combine(dir, "DemoHost.exe"), demo + ".exe " + string.Join(" ", examples.Select(e => "\"" + e + "\"")),
                        out output, "LANG", "C.UTF-8");
                    Assert.True(rc == 0 && !output.Contains("ERROR "), output);
                }
                Dictionary<string, List<string[]>> result = new Dictionary<string, List<string[]>>();
                Drawn = new Dictionary<string, Dictionary<string, string[]>>();
                List<string[]> rows = null;
                string title = null;
                foreach (string line in output.Split('\n'))
                    if (line.StartsWith("== "))
                    {
                        result[title = line.Substring(3).TrimEnd('!')] = rows = new List<string[]>();
                        Drawn[title] = new Dictionary<string, string[]>();
                    }
                    else if (line.StartsWith("screen\t") || line.StartsWith("panels\t") || line.StartsWith("labels\t") || line.StartsWith("panes\t") || line.StartsWith("format\t"))
                        Drawn[title][line.Substring(0, line.IndexOf('\t'))] = line.TrimEnd('\r').Split('\t').Skip(1).ToArray();
                    else if (rows != null && line.Contains("\t"))
                        rows.Add(line.Split('\t'));
                return result;
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The number a cell shows ("1,234.50", "27.63 %", "-32.3°", "1:701" gives the sum after the colon).</summary>
        public static double Number(string text)
        {
            text = text.Substring(text.IndexOf(':') + 1).Replace("%", "").Replace("°", "").Trim();
            return double.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        /// <summary>The row whose first cells are the given texts.</summary>
        public static string[] Row(List<string[]> rows, params string[] heads)
        {
            return rows.First(r => heads.Select((h, i) => r[i] == h).All(x => x));
        }
    }
}
