/*
 * Palette numbers are explicit and have gaps; no member is 0.
 */
namespace SydeMex.CommonChart
{
    public enum TPaletteKind { 
        excel = 1, 
        pastel = 2, 
        grayscale = 3, 
        bright = 4, 
        violet= 5, 
        spring = 8, 
        automn =15 
    }

}
