using System;
using System.IO;
using System.Collections.Generic;
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class TBinaryTree : ITIndexTree
    {
        internal const Int32 __FILE_DESCRIPTOR = 0x1A585353;

        /// <summary>
        /// Changing this through the field skips the flush that the Active setter does.
        /// </summary>
        public bool _Active;
        private readonly IDictionary<String, Int32> dict;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Boolean LocateKey1(String Key, out TBookmark loc)
        {
            return LocateKey(Key, out loc);
        }

        public bool Active
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _Active;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (Active == value) return;
                _Active = value;
                if (Active)
                {
                    var ws = WriteStream;
                    // This flushes only when the index stream is shorter than 512 bytes (8 * 64).
                    if (ws.Length < 8 * 64)
                    {
                        ws.Flush();
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {
            dict.Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Flush()
        {
            ((IStreamedDict)dict).SaveToStream(DataIndex.Writer);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(String Key, UInt32 Value)
        {
            // Add throws on a duplicate key. Values above Int32.MaxValue wrap to negative numbers
            // and are cast back to uint in LocateKey.
            dict.Add(Key, (Int32)Value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Boolean LocateKey(String Key, out TBookmark loc)
        {
            Int32 ind;
            if (dict.TryGetValue(Key, out ind))
            {
                // The stored value comes back as fValue. Page and index are -1 because this tree
                // has no pages.
                loc = new TBookmark(-1, -1, (uint)ind);
                return true;
            }
            else
            {
                // On a miss, loc is all zeros, so callers must check the return value and not rely
                // on loc.
                loc = default(TBookmark);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Read()
        {
            ((IStreamedDict)dict).ReadFrom(DataIndex.Reader);
        }

        private readonly TDataIndex fDataIndex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TBinaryTree(TDataIndex DataIndex)
        {
            dict = new StreamedDict(this);
            fDataIndex = DataIndex;
        }

        public FileStream WriteStream
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return DataIndex.WriteStream; }
        }

        internal TDataIndex DataIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fDataIndex; }
        }
    }
}
