/*
 * Turns a XAML string into an XPS file on a dedicated STA thread and exposes the written file's
 * path as Result. Start packs the string and the options into a TThreadData, runs
 * DoGenerateDocument on that thread, waits for it, and rethrows any error on the calling thread.
 * DoGenerateDocument rewrites namespaces and element names through TReplacerData, parses the text
 * with XamlReader and hands the element to XPSManager, which saves it under the temp directory.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace SydeMex.CyriTia.Web
{
    internal class GridUnPacker
    {
        private string _Result;
        private string Data;
        private object Response;
        private readonly string __TEMP_XPS_FILE;

        public GridUnPacker(string AData)
        {
            Data = AData;
            // Each instance builds its own file name from a new GUID with dashes turned into
            // underscores, so instances do not share a temp file.
            __TEMP_XPS_FILE = String.Format("radarexport_{0}.tmp", Guid.NewGuid().ToString().Replace("-", "_"));
        }

        public string Result
        {
            get { return _Result; }
            protected set { _Result = value; }
        }

        public void Start(TExportOptionsBase AOptions, string ATempDirectory)
        {
            var objs = new object[] { AOptions, ATempDirectory };
            var pack = new TThreadData(Data, objs);

            Exception error = null;
            var thread = new System.Threading.Thread(o =>
            {
                try { DoGenerateDocument(o); }
                catch (Exception e) { error = e; }
            });
            // XamlReader and WPF elements require an STA thread, hence a dedicated thread instead
            // of the caller's.
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start(pack);
            thread.Join();
            thread = null;
            if (error != null)
                throw error;
            // Value1 now holds the file path; if the input string was null or empty, generation
            // returned early and Result keeps that input.
            _Result = pack.Value1;
        }

        void DoGenerateDocument(object obj)
        {
            var data = (obj as TThreadData);
            var ADataString = data.Value1;
            if (String.IsNullOrEmpty(ADataString))
                return;
            var AOptions = data.Value2 as object[];
            var AOption = (TExportOptionsBase)AOptions[0];
            var ATempDirectory = (string)AOptions[1];
            if (String.IsNullOrEmpty(ATempDirectory))
                throw new ArgumentException("Invalide temp directory name");

            TReplacerData.LoadTypes();
            var rd = TReplacerData.FindByName("Grid");
            var ns = TReplacerData.GetNameSpaces("SydeMex.CyriTia.Web", "SydeMex.CyriTia.Web");
            ADataString = ADataString.Replace(TReplacerData.N2007, ns);
            ADataString = TReplacerData.ReplaceSL2WEB(ADataString);
            foreach (var rpdata in TReplacerData.GetReplacer(false))
            {
                ADataString = ADataString.Replace(String.Format("xmlns:{0}=\"{1}\"", rpdata.Name, rpdata.NameSpace), String.Empty);
            }
            ADataString = ADataString.Replace("ContentPresenter", "ContentControl");
            if (rd != null)
                ADataString = ADataString.Replace("ItemsPresenter", rd.Name_p_ShortNameType);
            TReplacerData.Clear();


            data.Value2 = XamlReader.Parse(ADataString);
            var xmn = new XPSManager((FrameworkElement)data.Value2);
            // The directory is joined to the file name by plain concatenation, so it must end with
            // a path separator.
            data.Value1 = ATempDirectory + __TEMP_XPS_FILE;

            if (System.IO.File.Exists(data.Value1))
                System.IO.File.Delete(data.Value1);

            xmn.SaveToFile(AOption, data.Value1);
        }

        private class TThreadData : Wrapper<string, object>
        {
            public TThreadData(string s, object o)
                : base(s, o)
            {
            }
        }
    }

    public class Wrapper<T1, T2>
    {
        public T1 Value1;
        public T2 Value2;
        internal Wrapper(T1 t1, T2 t2)
        {
            Value1 = t1;
            Value2 = t2;
        }
    }
}
