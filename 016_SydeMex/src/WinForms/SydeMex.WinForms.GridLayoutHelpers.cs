using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace SydeMex.WinForms
{
    /// <summary>
    /// Scrollbar is part of the layout for TgWinGrid and Grid.
    /// This class calculates part of the layout according to visibility of the scrollbars.
    /// </summary>
    class TgScrollAxisInfo
    {
        /// <summary>
        /// Scrollbar top offset relative the Win(Grid) client boundary.
        /// </summary>
        public int Top;
        /// <summary>
        /// Scrollbar left offset relative the Win(Grid) client boundary.
        /// </summary>
        public int Left;
        /// <summary>
        /// Scrollbar width.
        /// </summary>
        public int Width;
        /// <summary>
        /// Scrollbar height.
        /// </summary>
        public int Height;
        /// <summary>
        /// Indicates whether the scrollbar should be visible.
        /// </summary>
        public bool Visible;
    }
    /// <summary>
    /// Contains output for scrollbars layout in the Updatedisplay method.
    /// </summary>
    class TgScrollCalculatedSize
    {
        /// <summary>
        /// Class members for calculating layout of the horizontal scrollbar.
        /// </summary>
        public TgScrollAxisInfo Horz = new TgScrollAxisInfo();
        /// <summary>
        /// Class members for calculating layout of the vertical scrollbar.
        /// </summary>
        public TgScrollAxisInfo Vert = new TgScrollAxisInfo();
    }
    /// <summary>
    /// Describes tpoint alias.
    /// </summary>
    internal struct TPoint
    {
        /// <summary>
        /// Point X coordinate.
        /// </summary>
        public int X;
        /// <summary>
        /// Point Y coordinate.
        /// </summary>
        public int Y;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public TPoint(int X, int Y)
        {
            this.X = X;
            this.Y = Y;
        }
        /// <summary>
        /// Simple setter for X coordinate.
        /// </summary>
        /// <param name="X">X Corrdinate.</param>
        public void SetX(int X)
        {
            // TPoint is a value type, so SetX and SetY change only the variable they are called
            // on. Calling them on a copy, such as a value returned by a property or held in a
            // readonly field, leaves the original unchanged.
            this.X = X;
        }
        /// <summary>
        /// Simple setter for Y coordinate.
        /// </summary>
        /// <param name="Y">Y Coordinate.</param>
        public void SetY(int Y)
        {
            this.Y = Y;
        }
        /// <summary>
        /// Represents TPoint as Point.
        /// </summary>
        public Point AsPoint { get { return new Point(X, Y); } }
    }
    /// <summary>
    /// This class contiains layout calculated in <see cref="TWinGrid.GetGridAreaBounds">TWinGrid.GetGridAreaBounds</see>.
    /// This class is used while drawing the grid.
    /// </summary>
    class TgGridAxisDrawInfo
    {
        /// <summary>
        /// Contains length of the fixed (non-scrolling) area.
        /// </summary>
        public int FixedBoundary;
        /// <summary>
        /// Contains cell number for the last visible cell (complete or incomplete).
        /// </summary>
        public int LastVisibleCell;
        /// <summary>
        /// Contains number of fixed (non-scrolling cells).
        /// </summary>
        public int FixedCount;
        /// <summary>
        /// Indx of first scrollable cell.
        /// </summary>
        public int FirstGridCell;
        /// <summary>
        /// Contains a number of all scrollable cells, including partially visible cells.
        /// </summary>
        public int Count;
    }
    /// <summary>
    /// Cell coordinate pair. X and Y are cell positions, unlike TPoint, which holds point
    /// coordinates.
    /// </summary>
    struct TgGridCoord
    {
        public int X;
        public int Y;
        public TgGridCoord(int X, int Y)
        {
            this.X = X;
            this.Y = Y;
        }
    }
    /// <summary>
    /// Contains information about the background picture.
    /// </summary>
    class TBackgroundData
    {
    }
    /// <summary>
    /// This class is a collection of lists of objects that need to be being destroyed.
    /// </summary>
    class THashtable : IDisposable
    {
        private Dictionary<int, SydeMex.Common.TDrawDataChangeAble> keyedItems;
        private List<SydeMex.Common.TDrawDataChangeAble> instances;
        /// <summary>
        /// Amount of objects.
        /// </summary>
        public int Count { get { return this.instances.Count; } }
        /// <summary>
        /// Constructor.
        /// Initializes hashtable.
        /// </summary>
        public THashtable()
        {
            this.keyedItems = new Dictionary<int, SydeMex.Common.TDrawDataChangeAble>();
            this.instances = new List<SydeMex.Common.TDrawDataChangeAble>();
        }
        private void AddKeyed(int key, SydeMex.Common.TDrawDataChangeAble item)
        {
            SydeMex.Common.TDrawDataChangeAble existing;
            // The first object stored under a key is kept. A later object with the same key is
            // dropped silently, and this table never disposes it.
            if (!this.keyedItems.TryGetValue(key, out existing))
            {
                this.keyedItems.Add(key, item);
            }
        }
        private SydeMex.Common.TDrawDataChangeAble GetKeyed(int key, SydeMex.Common.TDrawDataChangeAble item)
        {
            SydeMex.Common.TDrawDataChangeAble existing;
            // Returns null for an unknown key. The item argument plays no part in the lookup.
            if (!this.keyedItems.TryGetValue(key, out existing))
            {
                return null;
            }
            return existing;
        }
        /// <summary>
        /// Disposes all stored objects.
        /// </summary>
        public void Dispose()
        {
            if (this.keyedItems != null)
            {
                // Keyed objects are released first. The IsDisposed check skips any object already
                // released elsewhere, so one object that is reachable more than once is disposed
                // only once.
                foreach (KeyValuePair<int, SydeMex.Common.TDrawDataChangeAble> pair in this.keyedItems)
                {
                    SydeMex.Common.TDrawDataChangeAble drawData = pair.Value;
                    if (drawData != null && !drawData.IsDisposed)
                    {
                        drawData.Dispose();
                    }
                }
                this.keyedItems.Clear();
            }

            if (this.instances != null)
            {
                foreach (var instance in this.instances)
                {
                    if (instance != null && !instance.IsDisposed)
                    {
                        instance.Dispose();
                    }
                }

                this.instances.Clear();
            }

            // After Dispose both collections are null, so any later call to Clear, Count,
            // AddKeyed, GetKeyed or AddInstance throws NullReferenceException. The object must not
            // be reused.
            this.instances = null;
            this.keyedItems = null;
        }
        /// <summary>
        /// Removes all objects.
        /// </summary>
        internal void Clear()
        {
            // Drops the references without disposing them. Only Dispose releases the stored
            // objects.
            this.keyedItems.Clear();
            this.instances.Clear();
        }

        internal SydeMex.Common.TDrawDataChangeAble GetDrawDataAs(SydeMex.Common.TDrawDataChangeAble _DrawData)
        {
            // This is a linear search by Equals, so the cost grows with the number of instances.
            // The result is the stored object that equals the argument, which may be a different
            // instance from the argument.
            return instances.FirstOrDefault(x => x.Equals(_DrawData));
        }

        internal void AddInstance(SydeMex.Common.TDrawDataChangeAble item)
        {
            // An object that equals one already stored is not added, so each equal value is held
            // and disposed once.
            if (GetDrawDataAs(item) == null)
                instances.Add(item);
        }
    }
}
