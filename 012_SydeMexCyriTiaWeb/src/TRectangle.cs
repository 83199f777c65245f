/*
 * A mutable generic rectangle of X, Y, Width and Height; the parameterless constructor sets all
 * four to default(T), which is zero for numeric types.
 */
using System;
using System.Windows;

namespace SydeMex.CyriTia.Web
{
    internal class TRectangle<T>
    {
        public TRectangle(T AX, T AY, T AWidth, T AHeight)
        {
            X = AX;
            Y = AY;
            Width = AWidth;
            Height = AHeight;
        }
        public TRectangle() : this(default(T), default(T), default(T), default(T)) {}

        public T X { get; set; }
        public T Y { get; set; }
        public T Width { get; set; }
        public T Height { get; set; }

        public override string ToString()
        {
            return String.Format("X={0} Y={1} W={2} H={3}", X, Y, Width, Height);
        }
    }
}
