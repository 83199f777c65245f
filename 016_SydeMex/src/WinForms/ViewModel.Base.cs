using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace SydeMex.WinForms
{
    /// <summary>
    ///     Base class for all ViewModel classes.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        #region Data

        static bool? IsInDesignModeStatic_cache;

        #endregion // Data

        public virtual void CleanUp()
        {
        }

       

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler that unsubscribes between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler prop = PropertyChanged;

            if (prop != null)
            {
                prop(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected virtual void RaisePropertyChanged<T>(string propertyName, T oldValue, T newValue, bool broadcast)
        {
            // Only the name reaches listeners. The old value, the new value and the broadcast flag
            // are dropped here unless an override uses them.
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// In builds without DEBUG the compiler removes every call to this method, including the
        /// evaluation of its argument, so the check costs nothing there.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        internal void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.
            if (GetType().GetProperty(propertyName) == null)
            {
                // The property name goes into the exception's parameter-name slot, so it shows up
                // as ParamName.
                throw new ArgumentException("Property not found", propertyName);
            }
        }

        #endregion // INotifyPropertyChanged Members

        #region Public Interface

        public bool IsInDesignMode
        {
            get { return IsInDesignModeStatic; }
        }

        public static bool IsInDesignModeStatic
        {
            get
            {
                throw new ArgumentOutOfRangeException("IsInDesignModeStatic not realized!");
            }
        }

        #endregion // Public Interface
    }
}
