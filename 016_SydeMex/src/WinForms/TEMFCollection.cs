using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Class TEMFCollection
    /// </summary>
    internal class TEMFCollection: IEnumerable
    {
        /// <summary>
        /// Images are kept in insertion order. Duplicates and null are stored as given.
        /// </summary>
        private List<Image> _miArrayEMFs;

        /// <summary>
        /// Creates an empty collection
        /// </summary>
        public TEMFCollection()
        {
            _miArrayEMFs = new List<Image>();
        }

        /// <summary>
        /// Append emf image
        /// </summary>
        /// <param name="AImage"></param>
        public void Add(Image AImage)
        {
            _miArrayEMFs.Add(AImage);
        }

        public int Count => _miArrayEMFs.Count;

        /// <summary>
        /// Removes all images from the collection
        /// </summary>
        public void Clear()
        {
            _miArrayEMFs.Clear();
        }

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator over the images
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // The enumerator is the list's own, so adding or clearing during enumeration makes it
            // throw.
            return _miArrayEMFs.GetEnumerator();
        }

        #endregion
    }
}
