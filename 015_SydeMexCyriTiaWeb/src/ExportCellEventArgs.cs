/*
 * Abstract base for export cell event data that holds one cell reference: the protected
 * constructor stores it, Cell exposes it read-only, and Dispose clears it so Cell returns null
 * afterwards.
 */
using System;
using System.Web.UI;

namespace SydeMex.CyriTia.Web
{
    /// <include file='Help.xml' path='Help/Fireworks/PropertyArticle[@Name="ExportCellEventArgs"]/*' />
    public abstract class ExportCellEventArgs : IDisposable
    {
        /// <include file='Help.xml' path='Help/Fireworks/PropertyArticle[@Name="ExportCellEventArgs-ctor1"]/*' />
        public ExportCellEventArgs()
        {
        }
        /// <include file='Help.xml' path='Help/Fireworks/PropertyArticle[@Name="ExportCellEventArgs-ctor2"]/*' />    
        protected ExportCellEventArgs(ICell ACell)
        {
            // The public parameterless constructor skips this step, so FCell stays null unless a
            // derived class assigns the protected field.
            FCell = ACell;
        }

        /// <include file='Help.xml' path='Help/Fireworks/PropertyArticle[@Name="ExportCellEventArgs-Cell"]/*' />
        public ICell Cell
        {
            get { return FCell; }
        }

        /// <include file='Help.xml' path='Help/Fireworks/PropertyArticle[@Name="ExportCellEventArgs-Dispose"]/*' />
        // Release resources
        public void Dispose()
        {
            // Only the reference is dropped; the cell itself is not disposed, and calling this
            // again changes nothing.
            FCell = null;
        }

        /// <include file='Help.xml' path='Help/Fireworks/PropertyArticle[@Name="ExportCellEventArgs-cell"]/*' />
        protected ICell FCell;
    }
}
