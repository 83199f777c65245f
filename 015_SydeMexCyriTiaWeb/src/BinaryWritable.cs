/*
 * Abstract base for objects that report their own Size and write their content through a
 * BinaryWriter passed in by the caller.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Web.Script.Serialization;
using System.Web;
 
namespace SydeMex.CyriTia.Web
{    
    internal abstract class BinaryWritable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected BinaryWritable()
            : base()
        {
        }

        public abstract int Size { get; }

        public abstract void Write(BinaryWriter bw);
    }   
}
