using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.UI;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The images the controls show (toolbox buttons, tree signs, menu icons...): they are embedded
    /// in the library and written once into the site's ~/Temp folder, which the browser then loads
    /// them from.
    /// </summary>
    internal class StoredImagesProvider
    {
        internal const string TempFolder = "~/Temp/";
        private readonly object fLock = new object();
        private Dictionary<string, string> fResources;

        /// <summary>
        /// The address of the image named resName ("Separator.gif", or "Images\RsLoadLayout.png" with
        /// its folder): the embedded image of that file name in the assembly of type, or else of
        /// this library, written into ~/Temp if it is not there yet.
        /// </summary>
        internal string ImageUrl(string resName, Page page, Type type)
        {
            string name = Path.GetFileName(resName.Replace('\\', '/'));
            string virtualPath = TempFolder + name;
            string fileName = page.MapPath(virtualPath);
            if (!File.Exists(fileName))
            {
                lock (fLock)
                {
                    if (!File.Exists(fileName))
                    {
                        byte[] image = ReadImage(type.Assembly, name) ?? ReadImage(typeof(StoredImagesProvider).Assembly, name);
                        if (image == null)
                            throw new FileNotFoundException("The image " + name + " is not embedded in the library", name);
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                        File.WriteAllBytes(fileName, image);
                    }
                }
            }
            return page.ResolveUrl(virtualPath);
        }

        /// <summary>
        /// Makes sure that the site's ~/Temp folder exists and can be written to: the images and the
        /// exported files go there.
        /// </summary>
        internal void CheckTempAccessibility(Page page)
        {
            string folder = page.MapPath(TempFolder);
            try
            {
                Directory.CreateDirectory(folder);
                string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("The folder " + folder + " (~/Temp) must exist and be writable by the web application", e);
            }
        }

        private byte[] ReadImage(Assembly assembly, string name)
        {
            string resource = null;
            if (assembly == typeof(StoredImagesProvider).Assembly)
            {
                lock (fLock)
                {
                    if (fResources == null)
                    {
                        fResources = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (string r in assembly.GetManifestResourceNames())
                            if (r.StartsWith(ImagesPrefix, StringComparison.Ordinal))
                                fResources[r.Substring(ImagesPrefix.Length)] = r;
                    }
                    fResources.TryGetValue(name, out resource);
                }
            }
            else
            {
                foreach (string r in assembly.GetManifestResourceNames())
                    if (r.EndsWith("." + name, StringComparison.OrdinalIgnoreCase) || r == name)
                    {
                        resource = r;
                        break;
                    }
            }
            if (resource == null)
                return null;
            using (Stream s = assembly.GetManifestResourceStream(resource))
            {
                byte[] data = new byte[s.Length];
                int read = 0;
                while (read < data.Length)
                    read += s.Read(data, read, data.Length - read);
                return data;
            }
        }

        /// <summary>The prefix of the library's embedded images ("SydeMex.CyriTia.Web.Images.").</summary>
        internal const string ImagesPrefix = "SydeMex.CyriTia.Web.Images.";
    }
}
