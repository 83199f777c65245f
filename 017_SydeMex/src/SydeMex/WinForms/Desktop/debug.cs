/*
 * Static debug settings for the index tree code. The static constructor sets the default block and
 * page sizes and the tree type, and builds a log folder name from the current ticks and a random
 * number. WriteTree counts its calls in Index and, when writing is enabled, saves the message and
 * tree text to a numbered file, skipping a repeat of the previous text.
 */
using System;
using System.Text;
using System.IO;
using SydeMex.WinForms.Desktop;

namespace SydeMex.WinForms.Desktop
{
    internal static class DEBUG
    {
        private static string pastMessage;
        /// <summary>
        /// Seeded with 100, this gives the same number every run, so folder names differ only by
        /// their ticks part.
        /// </summary>
        private static Random random = new Random(100);

        static DEBUG()
        {
            Size = DEBUG.Sizes.Default;
            TreeTypes = TDataIndex.TreeTypes.Dict;
            LogFolderName = DateTime.Now.Ticks + "_" + random.Next();
        }
        private static readonly string LogFolderName;

        public enum Sizes
        {
            Default,
            _32_64,
            _20_100
        }

        private static int index = 0;
        public static int _BLOCK_SIZE = -1;
        public static int __PAGE_SIZE = -1;

        /// <summary>
        /// Write-only; each set overwrites both sizes, and a value outside the listed cases falls
        /// to 512 and 4096.
        /// </summary>
        public static Sizes Size
        {
            set
            {
                switch (value)
                {
                    case Sizes._32_64:
                        _BLOCK_SIZE = 32;
                        __PAGE_SIZE = 64;
                        break;

                    case Sizes._20_100:
                        _BLOCK_SIZE = 32;
                        __PAGE_SIZE = 256;
                        break;

                    default:
                        _BLOCK_SIZE = 512;
                        __PAGE_SIZE = 4096;
                        break;
                }
            }
        }

        private static TDataIndex.TreeTypes TreeTypes_;

        public static TDataIndex.TreeTypes TreeTypes
        {
            get
            {
                return TreeTypes_;
            }
            set
            {
                TreeTypes_ = value;
            }
        }

        public static int Index
        {
            get { return index; }
        }
        /// <summary>
        /// Calls are dropped at compile time unless RADAR_RS is defined, and then Index stays
        /// unchanged.
        /// </summary>
        [System.Diagnostics.Conditional("RADAR_RS")]
        internal static void WriteTree(string message, TIndexTree IndexTree)
        {
            // The count rises before the disable check, so file numbers reflect every call made.
            index++;
            if (DisableWriteTree) return;

            string str = message + "\n" + TreeToString(IndexTree);

            string path = string.Format("D:\\BInaryTree\\btree_{0}",
                DEBUG.LogFolderName);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The folder is already created when a duplicate text returns here.
            if (str == pastMessage) return;
            pastMessage = str;
            // Characters are replaced for the file name; "a->b" becomes "a__b".
            string fileName
                = message
                .Replace("=", "_")
                .Replace(">", "_")
                .Replace("-", "_")
                .Replace("(", "_")
                .Replace(")", "_")
                .Replace(":", "-")
                ;

            // The index is padded to four digits, so 7 gives "log_0007".
            File.WriteAllText(
                string.Format("{0}\\log_{2:0000} {1}.txt",
                    path, fileName, index),
                str);
        }

        private static string TreeToString(TIndexTree a)
        {
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }

        public static bool DisableCheckedTree { get { return true; } }
        public static bool DisableCheackPageTree { get { return true; } }
        public static bool DisableWriteTree { get { return true; } }
    }
}
