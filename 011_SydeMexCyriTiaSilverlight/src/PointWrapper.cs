/*
 * Pairs a data object with a display name for use as a chart point key. Two wrappers are equal
 * only if they are of exactly the same type, hold the same Data reference and have equal names.
 */
using System.Windows.Controls.DataVisualizationModified.Charting;

namespace SydeMex.CyriTia.Silverlight
{
	public class PointWrapper: IPointWrapper
	{
        public object Data
        {
            get
            {
                return _Data;
            }
        }

        object _Data = null;
        string _Name = null;

		internal PointWrapper(object AData, string AName)
		{
            _Data = AData;
            _Name = AName;
		}

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var ot = obj.GetType();
            if (ot != GetType()) return false;

            PointWrapper pw = (PointWrapper)obj;
            // Data is compared as object, so this is reference identity, while the string names
            // are compared by value.
            if (pw.Data != Data) return false;
            if (pw._Name != _Name) return false;
            return true;
        }

        /// <summary>
        /// XOR of the Data and name hashes. Equal wrappers share both, so their hashes always
        /// match. A null name and an empty name hash alike but are not equal.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            if (Data != null)
                result ^= Data.GetHashCode();
            if (!string.IsNullOrEmpty(_Name))
                result ^= _Name.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            return _Name;
        }
    } 
}
