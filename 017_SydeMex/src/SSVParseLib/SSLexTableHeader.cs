/*
 * Plain data holder for a table header's size, type and reserved integers.
 */
namespace SSVParseLib
{
    public class SSLexTableHeader
    {
        public int size;
        public int type;
        public int[] reserved;

        public SSLexTableHeader()
         {
             // Starts as seven zeroed slots.
             reserved = new int[7];
         }
    }
}
