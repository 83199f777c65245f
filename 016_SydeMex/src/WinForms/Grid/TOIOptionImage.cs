/*
 * Image option that picks one image from its array by the part, with the images spaced evenly from
 * part 0 to part 1.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{
    class TOIOptionImage:TOIOption<Image>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionImage(Image[] AImages)
        {
            Data = AImages;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Image ConvertTo(TOIActionEmpty Act, double APart)
        {
            if (Data == null)
                throw new ArgumentNullException("Images not assinged!");
            int ACount = Data.Length;
            switch(ACount)
	        {
                case 0:
                    throw new ArgumentException("Images array must be contain more 0 image!");
                case 1:
                    return Data[0];
                default:
                    if(APart == 0)
                        return Data[0];
                    double CF =  1.0/(Data.Length - 1);
                    // Rounds to the nearest step. With 3 images the step is 0.5, so part 0.3 gives
                    // 0.6 and index 1, and part 1 gives index 2. Convert.ToInt32 rounds halves to
                    // even, so part 0.25 gives index 0.
                    int AIndex = Convert.ToInt32(APart/CF);
                    return Data[AIndex];
	        }
        }
    }

}
