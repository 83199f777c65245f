/*
 * Holds a named sequence of values of any type, exposing its first element as From and its last as
 * To; any middle elements are reachable only through the internal Data array. ToString returns the
 * name. From and To are hidden from XML serialization and from designer property grids.
 */
namespace SydeMex.Common
{
    public class TGradient<T>
    {
        #region variables

        T[] _Data;

        protected string _Name;

        #endregion //variables

        //---------------------------------------------------------------------
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TGradient()
        {
            // With one element, From and To both read and write the same slot.
            _Data = new T[1];
        }
        //---------------------------------------------------------------------
        internal TGradient(string AName, T AData) : this()
        {
            // Replaces the one-slot array from the default constructor with two slots, so From and
            // To can later be set independently.
            _Data = new T[2] { AData, AData };
            _Name = AName;
        }
        //---------------------------------------------------------------------
        internal TGradient(string AName, params T[] AData)
        {
            if (AData == null || AData.Length < 1)
                throw new System.ArgumentException("Array's length must be more 1!");
            // The caller's array is kept as is, so later changes to it show through From, To and
            // Data; a one-element array makes From and To share one slot.
            _Data = AData;
            _Name = AName;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Attribute 'From' of gradient presentation.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore,
         System.ComponentModel.Browsable(false),
         System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public T From
        {
            get { return _Data[0]; }
            set { _Data[0] = value; }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Attribute 'To' of gradient presentation.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore,
         System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden),
         System.ComponentModel.Browsable(false)]
        public T To
        {
            // This is the last slot; in a two-element gradient it is index 1.
            get { return _Data[_Data.Length - 1]; }
            set { _Data[_Data.Length - 1] = value; }
        }
        //---------------------------------------------------------------------
        internal T[] Data
        {
            get { return _Data; }
            // No length check is made here; an empty array makes From and To throw when read or
            // set.
            set { _Data = value; }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Returns the string presentation of object.
        /// </summary>
        public override string ToString()
        {
            return _Name;
        }
        //---------------------------------------------------------------------
        internal void SetName(string AName)
        {
            _Name = AName;
        }
        //---------------------------------------------------------------------
    }
}
