/*
 * Keeps one typed control for a derived factory and returns it both as TGrid through Grid and as
 * the general control the base class asks for through GridGeneral.
 */
using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The factory of one kind of control, TGrid.
    /// </summary>
    internal abstract class TInstanceFabrica<TGrid> : TInstanceFabrica
        where TGrid : TOLAPControlGeneral
    {
        private readonly TGrid FGrid;

        protected TInstanceFabrica(TGrid AGrid)
        {
            FGrid = AGrid;
        }

        internal TGrid Grid
        {
            get { return FGrid; }
        }

        internal override TOLAPControlGeneral GridGeneral
        {
            get { return FGrid; }
        }
    }
}
