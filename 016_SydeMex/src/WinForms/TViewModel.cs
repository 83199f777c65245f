/*
 * Wraps a non-null model of type T in a view model that gets change notification from ViewModel;
 * the model is set once at construction and reset to default by CleanUp after base cleanup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace SydeMex.WinForms
{
    public abstract class TViewModel<T> : ViewModel
    {
        #region Vars

        private T _Model;

        #endregion

        public override void CleanUp()
        {
            base.CleanUp();
            // After cleanup, Model returns default(T), so callers must not assume it stays
            // non-null.
            Model = default(T);
        }

        #region Public properties

        /// <summary>
        ///  Only for uniformity
        /// </summary>
        internal int IDInner
        {
            get { return -1; }
        }

        public T Model
        {
            get
            {
                return _Model;
            }
            private set
            {
                _Model = value;
            }
        }
           #endregion
        
        #region Constructor

        protected TViewModel(T aModel)
        {
            // For a value type T this check never fires, so any value is accepted.
            if (aModel == null) { throw new ArgumentNullException("aModel"); }
            Model = aModel;
        }

        #endregion
    }
}
