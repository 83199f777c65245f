using System.Drawing;

namespace SydeMex.Common
{
    /// <summary>
    /// One stop of a gradient: a colour at a position from 0 to 1.
    /// </summary>
    internal class TPair
    {
        public TPair(Color AColor, float APosition)
        {
            Color = AColor;
            Position = APosition;
        }

        /// <summary>The colour and position of a gradient's stop.</summary>
        public TPair(TGradientColor AGradient, int AIndex)
            : this(AGradient.Data[AIndex], AGradient.Positions[AIndex])
        {
        }

        public Color Color { get; set; }
        public float Position { get; set; }

        public override string ToString()
        {
            return string.Format("Color={0} Position={1}", Color, Position);
        }
    }
}
