/*
 * Wraps chart and grid members for binding. VM_Member exposes a member's converted data and its
 * names. VM_ShapeMember reads and writes a member's marker in the chart's colour pool.
 * VM_SizeMember gives a marker size from the member's position in the cell set's size-member list.
 */
using SydeMex.Common;
using SydeMex.WinForms.GridChart;
using System;
using System.Drawing;
using System.Linq;


namespace SydeMex.WinForms
{
    public class VM_Member : TViewModel<TMember>
    {
        public object Data
        {
            // A null model gives null data. Otherwise the raw member data is converted by the
            // member's grid.
            get { return Model == null ? null : Model.Level.Grid.ConvertOLEToCell(Model.Data); }
        }

        public string DisplayName
        {
            get { return Model.DisplayName; }
        }

        public string UniqueName
        {
            get { return Model.UniqueName; }
        }

        internal VM_Member(TMember arg) : base(arg) { }
    }


    public class VM_ShapeMember : VM_Member
    {
        public TMarkerType MarkerType
        {
            // The marker is kept in the chart's colour pool, not in this object, so the owning
            // grid must be a TOLAPChartbase.
            get { return ((TOLAPChartbase)Model.FLevel.Grid).ChartsInternalGrid.ColorsPool.GetMarker(Model); }
            set
            {
                if (MarkerType == value)
                {
                    return;
                }
                ((TOLAPChartbase)Model.FLevel.Grid).ChartsInternalGrid.ColorsPool.SetMarker(Model, value);
                RaisePropertyChanged("MarkerType");
            }
        }

        public VM_ShapeMember(TMember aMember) : base(aMember) { }
    }


    public class VM_SizeMember : VM_Member
    {

        public const double __MINSIZE = 5;
        public const double __MAXSIZE = 20;
        readonly double FSizeInc;
        readonly int FOrderNumber;
        Color TempColor;


        public Color Color
        {
            get { return TempColor; }
        }

        /// <summary>
        /// Size grows linearly with the member's position in the size list, from __MINSIZE for the
        /// first member. For 4 members the step is 5, so index 2 gives 5 + 5 × 2 = 15 and index 3
        /// gives 20.
        /// </summary>
        public double Size
        {
            get { return __MINSIZE + FSizeInc * FOrderNumber; }
        }

        /// <summary>
        /// Конструктор. Член измерения ассоциируется со своим порядковым номером
        /// </summary>
        /// <param name="aMember">Член измерения</param>
        public VM_SizeMember(TMember aMember)
            : base(aMember)
        {
            var temp = (Model.FLevel.Grid.CellSet as TChartCellSet).SizeChartMembers;
            // With no size members, both fields stay 0, so Size is __MINSIZE.
            if (temp.Count == 0)
            {
                return;
            }
            if (temp.Count > 1)
            {
                // The steps spread sizes from __MINSIZE to __MAXSIZE. For 4 members:
                // (20 - 5) / 3 = 5, so each step is 5.
                FSizeInc = (__MAXSIZE - __MINSIZE) / (temp.Count - 1);
            }
            else
            {
                FSizeInc = 10;
            }
            FOrderNumber = temp.IndexOf(Model);
        }
    }
}
