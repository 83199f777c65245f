using System;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Provides data for the <see cref="TPivotTable.OnHierarchyPivot"/> event.
    /// </summary>
    public class TPivotEventArgs : EventArgs
    {
        /// <summary>
        /// <para>
        /// Returns a reference to the pivoted <see cref="THierarchy"/> object.
        /// </para>
        /// <para>
        /// The value CAN BE a <see langword="null"/> reference if the 
        /// <see cref="TPivotTable.OnHierarchyPivot"/> event occurs for a measure, see 
        /// <see cref="TPivotEventArgs.Measure"/> property.
        /// </para>
        /// </summary>
        public THierarchy Hierarchy
        {
            get { return fHierarchy; }
        }

        /// <summary>
        /// <para>
        /// Returns a reference to the pivoted <see cref="TMeasure"/> object.
        /// </para>
        /// <para>
        /// The value CAN BE a <see langword="null"/> reference if the 
        /// <see cref="TPivotTable.OnHierarchyPivot"/> event occurs for a hierarchy, see 
        /// <see cref="TPivotEventArgs.Hierarchy"/> property.
        /// </para>
        /// </summary>
        public TMeasure Measure
        {
            get { return fMeasure; }
        }

        /// <summary>
        /// <para>
        /// Indicates whether the pivoting is allowed.
        /// </para>
        /// <para>Default value is <see langword="true"/>.</para>
        /// </summary>
        public bool AllowPivoting
        {
            get { return fAllowPivoting; }
            set { fAllowPivoting = value; }
        }

        /// <summary>
        /// Returns the source layout area for the pivoting operation.
        /// </summary>
        /// <value>
        /// If the operation initiated parametrically then the value CAN BE 
        /// the null reference.
        /// </value>
        public TLayoutArea? From
        {
            get { return fFrom; }
        }

        /// <summary>
        /// Returns or sets the destination layout area for the pivoting operation.
        /// </summary>
        public TLayoutArea To
        {
            get { return fTo; }
            // A handler can send the item to another area by assigning a new destination. The
            // source cannot be changed.
            set { fTo = value; }
        }

        /// <summary>
        /// Each constructor fills only one of Hierarchy or Measure and leaves the other null, so
        /// handlers must check both.
        /// </summary>
        internal TPivotEventArgs(THierarchy h, TLayoutArea? from, TLayoutArea to)
        {
            fHierarchy = h;
            fFrom = from;
            fTo = to;
        }
        internal TPivotEventArgs(TMeasure m, TLayoutArea? from, TLayoutArea to)
        {
            fMeasure = m;
            fFrom = from;
            fTo = to;
        }

        /// <summary>
        /// Nullable because a pivot started parametrically may have no source area.
        /// </summary>
        TLayoutArea? fFrom;
        TLayoutArea fTo;
        TMeasure fMeasure;
        THierarchy fHierarchy;
        /// <summary>
        /// The pivot goes ahead unless a handler sets this to false.
        /// </summary>
        bool fAllowPivoting = true;
    }
}
