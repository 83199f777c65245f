/*
 * Value struct holding a tag with its checksum, offset and length.
 */
#pragma warning disable 1591

namespace SydeMex.WinForms
{
    internal struct DirectoryTable
    {
        public string Tag;
        public int Checksum;
        public int Offset;
        public int Length;
    }
}
