#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>The key tree of a data index (a key to a row address).</summary>
    internal interface ITIndexTree
    {
        bool Active { set; get; }
        void Reset();
        void Flush();
        /// <summary>
        /// Each key maps to one unsigned 32-bit value.
        /// </summary>
        void Insert(string Key, uint Value);
        bool LocateKey(string Key, out TBookmark loc);
        bool LocateKey1(string Key, out TBookmark loc);
        void Read();
    }
}
