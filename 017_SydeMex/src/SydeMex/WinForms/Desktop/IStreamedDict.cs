using System.IO;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>A dictionary of an index tree that is written to and read from its file.</summary>
    internal interface IStreamedDict
    {
        void SaveToStream(BinaryWriter writer);
        void ReadFrom(BinaryReader reader);

    }
}
