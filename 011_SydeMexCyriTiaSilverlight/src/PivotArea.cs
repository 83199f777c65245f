/*
 * Lays out a single row or column of pivot panels or measure groups inside a Grid, for one area of
 * the pivot or chart layout. Every Init variant first calls Prepare, which clears the grid,
 * records the orientation and creates one auto-sized slot per item. Prepare can also add a
 * trailing filler slot. Each variant then builds a PivotPanel (or MeasureGroup) per item, looking
 * it up by name in the Owner's dictionaries, and places it at successive column or row indices.
 * Owner is resolved lazily, so the area needs either the constructor's page or an OLAPControl
 * ancestor before any Init call.
 */
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System;
using System.Collections.Generic;
using SydeMex.CyriTia.Silverlight;

namespace SydeMex.CyriTia.Silverlight
{
    public class PivotArea : Grid
    {
        public PivotArea()
        { }

        public PivotArea(OLAPControl page): this()
        {
            _page_ = page;
        }

        private OLAPControl _page_;
        /// <summary>
        /// Returns the page given to the constructor if set; otherwise walks up the parents, caches
        /// the first OLAPControl found and returns it. If none is found the result is null and the
        /// walk is repeated on the next access.
        /// </summary>
        public OLAPControl Owner
        {
            get
            {
                if (_page_ != null)
                    return _page_;
                else
                {
                    _page_ = this.WalkToParent().FirstOrDefault(item => item is OLAPControl) as OLAPControl;
                    return _page_;
                }
            }
        }

        private Orientation _orientation;
        /// <summary>
        /// Builds one panel per hierarchy name, in list order. Slot i holds the i-th name, so the
        /// count passed to Prepare matches the panels added.
        /// </summary>
        internal void Init(Orientation orientation, string[] list)
        {
            this.Prepare(orientation, list.Length, true);
            int i = 0;
            foreach (string name in list)
            {
                var h = Owner.hierarchies[name];
                PivotPanel pp = new PivotPanel();
                pp.Init(h, i, Owner);
                this.Children.Add(pp);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(pp, i++);
                else
                    Grid.SetRow(pp, i++);
            }
        }
        
        internal void Init(Orientation orientation, ClientMeasure[] list)
        {
            // Only visible measures are counted and placed, so hidden ones leave no empty slot;
            // the query is enumerated twice, once to count and once to build.
            var q = list.Where(item => item.IsVisible);
            this.Prepare(orientation, q.Count(), true);
            int i = 0;
            foreach (var m in q)
            {
                PivotPanel pp = new PivotPanel();
                pp.Init(m, i, false, Owner);
                this.Children.Add(pp);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(pp, i++);
                else
                    Grid.SetRow(pp, i++);
            }
        }

        /// <summary>
        /// Builds the chart's column area: one slot per column level plus one more when an X-axis
        /// measure is set. For example, 2 levels plus an X measure give auto slots 0 to 2, with the
        /// measure in slot 2, followed by the filler slot. A null ColumnLevels is replaced on the
        /// layout itself with an empty array.
        /// </summary>
        internal void InitChartColumn(Orientation orientation, ClientLayout l)
        {
            if (l.ColumnLevels == null)
                l.ColumnLevels = new string[0];
            int wp = l.ColumnLevels.Length;

            if (string.IsNullOrEmpty(l.XAxisMeasure) == false)
                wp ++;
            this.Prepare(orientation, wp, true);

            int i = 0;
            foreach (string name in l.ColumnLevels)
            {
                var h = Owner.levels[name];
                PivotPanel pp = new PivotPanel();
                pp.Init(h, i, Owner);
                this.Children.Add(pp);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(pp, i++);
                else
                    Grid.SetRow(pp, i++);
            }

            if (string.IsNullOrEmpty(l.XAxisMeasure) == false)
            {
                var m = Owner.measures[l.XAxisMeasure];
                PivotPanel pp = new PivotPanel();
                // The third argument is true only when the layout has no Y-axis measure groups.
                pp.Init(m, i, l.YAxisMeasures.Count == 0, Owner);
                this.Children.Add(pp);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(pp, i++);
                else
                    Grid.SetRow(pp, i++);
            }
        }

        internal void InitByLevels(Orientation orientation, string[] levels)
        {
            // A null list is treated as empty, leaving only the filler slot.
            if (levels == null) levels = new string[0];
            this.Prepare(orientation, levels.Length, true);
            int i = 0;
            foreach (string name in levels)
            {
                var l = Owner.levels[name];
                PivotPanel pp = new PivotPanel();
                pp.Init(l, i, Owner);
                this.Children.Add(pp);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(pp, i++);
                else
                    Grid.SetRow(pp, i++);
            }
        }
        
        internal void InitByHierarchies(Orientation orientation, string[] hierarchies)
        {
            if (hierarchies == null) hierarchies = new string[0];
            this.Prepare(orientation, hierarchies.Length, true);
            int i = 0;
            foreach (string name in hierarchies)
            {
                var h = Owner.hierarchies[name];
                // Each hierarchy is shown by its first visible level; Enumerable.First throws if
                // the hierarchy has no visible level.
                var cl = h.Levels.First(
                    e => e.Visible
                    );
                PivotPanel pp = new PivotPanel();
                pp.Init(cl, i, Owner);
                this.Children.Add(pp);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(pp, i++);
                else
                    Grid.SetRow(pp, i++);
            }
        }

        /// <summary>
        /// Places at most one item and never adds the filler slot, except that an empty name yields
        /// a grid holding only the filler. The name is resolved first as a level, then as a
        /// hierarchy (using its first visible level), and otherwise as a measure.
        /// </summary>
        internal void InitByLevel(Orientation orientation, string level)
        {
            if (string.IsNullOrEmpty(level))
            {
                this.Prepare(orientation, 0, true);
                return;
            }
            this.Prepare(orientation, 1, false);
            PivotPanel pp = new PivotPanel();
            if (Owner.levels.ContainsKey(level))
            {
                var l = Owner.levels[level];
                pp.Init(l, 0, Owner);
            }
            else if (Owner.hierarchies.ContainsKey(level))
            {
                var cl = Owner.hierarchies[level];
                var l = cl.Levels.First(item => item.Visible);
                pp.Init(l, 0, Owner);
            }
            else
            {
                var m = Owner.measures[level];
                pp.Init(m, 0, false, Owner);
            }
            this.Children.Add(pp);
            if (orientation == Orientation.Horizontal)
                Grid.SetColumn(pp, 0);
            else
                Grid.SetRow(pp, 0);
        }


        internal void InitMeasureGroup(Orientation orientation, ClientLayout l)
        {
            // Reserves one slot per Y-axis measure list plus one extra, without a filler; the
            // extra slot gets a MeasureGroup built from an empty list at index Count.
            this.Prepare(orientation, l.YAxisMeasures.Count + 1, false);
            int i = 0;
            foreach (var list in l.YAxisMeasures)
            {
                MeasureGroup mg = new MeasureGroup();
                mg.Init(list, i, Owner);
                this.Children.Add(mg);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(mg, i++);
                else
                    Grid.SetRow(mg, i++);
            }
            {
                MeasureGroup mg = new MeasureGroup();
                mg.Init(new List<string>(), i, Owner);
                this.Children.Add(mg);
                if (orientation == Orientation.Horizontal)
                    Grid.SetColumn(mg, i);
                else
                    Grid.SetRow(mg, i);
            }
        }

        /// <summary>
        /// Orientation recorded by the most recent Prepare call.
        /// </summary>
        internal Orientation OrientationInner
        {
            get { return _orientation; }
        }

        /// <summary>
        /// Resets the grid to count auto-sized columns (horizontal) or rows (vertical). When
        /// addSpace is set it appends a default star-sized definition holding a fully transparent
        /// button with a 50x20 minimum at index count, so that last slot takes up the remaining
        /// space. For example, count 3 gives auto slots 0 to 2 and the filler at 3.
        /// </summary>
        private void Prepare(Orientation orientation, int count, bool addSpace)
        {
            _orientation = orientation;
            this.Children.Clear();
            this.ColumnDefinitions.Clear();
            this.RowDefinitions.Clear();
            for (int i = 0; i < count; i++)
            {
                if (orientation == Orientation.Horizontal)
                    this.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                else
                    this.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            if (addSpace)
                if (orientation == Orientation.Horizontal)
                {
                    this.ColumnDefinitions.Add(new ColumnDefinition());
                    Button b = new Button { Opacity = 0, MinHeight = 20, MinWidth = 50};
                    this.Children.Add(b);
                    Grid.SetColumn(b, count);
                }
                else
                {
                    this.RowDefinitions.Add(new RowDefinition());
                    Button b = new Button { Opacity = 0, MinHeight = 20, MinWidth = 50};
                    this.Children.Add(b);
                    Grid.SetRow(b, count);
                }
        }
    }
}
