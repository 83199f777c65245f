#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>How the body of a cube or control stream is stored after its header.</summary>
    internal enum TStreamCompressionMethod : byte
    {
        /// <summary>The tagged data as written.</summary>
        scmCustom = 0,
        /// <summary>The tagged data deflated, after their two lengths.</summary>
        scmBuiltIn = 1
    }
}
