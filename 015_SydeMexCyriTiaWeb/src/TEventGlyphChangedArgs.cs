/*
 * Empty event-argument type passed with glyph change notifications.
 */
using System.Windows.Resources;
using System.Resources;

namespace SydeMex.CyriTia.Web
{
    class TEventGlyphChangedArgs
    {
        public TEventGlyphChangedArgs()
            : base()
        {
        }
    }
}
