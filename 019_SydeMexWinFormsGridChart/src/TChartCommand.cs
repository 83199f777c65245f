/*
 * Defines keyed command containers for the chart, an event-argument wrapper for a command value,
 * and a generic base that groups command collections under value-type keys.
 * TChartCommandCollection stores commands in a string-keyed dictionary, and its integer overloads
 * turn the index into its decimal string, so integer and string access share one key space.
 * TChartCommandSetBase owns a dictionary from a struct key to a command collection, filled through
 * its indexer. TChartCommandSet fixes those type arguments and adds a measure group and an
 * apply-to-all flag. Disposal suppresses finalization and then runs the virtual Close under a lock
 * on the instance.
 */
namespace SydeMex.WinForms.GridChart {
    #region

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// TChartCommandGroup must be a value type because the base class constrains its key parameter
    /// to struct.
    /// </summary>
    internal class TChartCommandSet : TChartCommandSetBase<TChartCommandGroup, TChartCommandCollection> {

        /// <summary>
        /// Starts as null and has no other default; nothing in this class reads it.
        /// </summary>
        private IChartable _MeasureGroup = null;

        public IChartable MeasureGroup {
            get { return _MeasureGroup; }
            set { _MeasureGroup = value; }
        }

        #region Fields

        // Fields
        // ------

        /// <summary>
        /// это нужно для каждого чарта, или для одного
        /// </summary>
        public bool ApplyToAllChart = true;
        #endregion

        // Методы
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartCommandSet() {
        }
    }

    /// <summary>
    /// Carries one arbitrary value, set once in the constructor and read-only afterwards.
    /// </summary>
    internal class TEventExecuteCommandArgs : EventArgs
    {
        private object _Val;
        public object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Val;
            }
        }
        /// <summary>
        /// Базовый конструктор аргумента событий выполнения команд
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventExecuteCommandArgs(object AValue)
        {
            this._Val = AValue;
        }
    }   

    /// <summary>
    /// Enumeration returns only the dictionary's values, so callers iterating the collection never
    /// see the keys.
    /// </summary>
    internal class TChartCommandCollection : IEnumerable<TChartCommand> {
        /// <summary>
        /// Keys are strings; the integer overloads convert to decimal text, so this[2] and
        /// this["2"] address the same entry.
        /// </summary>
        private Dictionary<string, TChartCommand> list;

        #region Fields
        // Fields
        // ------
        public TChartCommand LastCommand;
        public TChartCommand CallCommand;
        #endregion

        // Методы
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartCommandCollection() {
            // Created empty in the constructor, so the collection is usable at once and
            // enumerating it before any Add yields nothing.
            list = new Dictionary<string, TChartCommand>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("")]
        public void Add(TChartCommand ACommand) {
            // The key is the count before insertion, so the third command added this way gets key
            // "2"; Dictionary.Add throws ArgumentException if that key is already taken by a
            // string-keyed Add.
            list.Add(list.Count.ToString(), ACommand);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string AKey, TChartCommand ACommand) {
            // Dictionary.Add throws on a null or duplicate key, unlike the string indexer setter,
            // which replaces the existing entry.
            list.Add(AKey, ACommand);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<TChartCommand> GetEnumerator() {
            return list.Values.GetEnumerator();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
            return list.Values.GetEnumerator();
        }
        // Methods
        [Obsolete("")]
        public TChartCommand this[int index] {
            // Reading an index with no matching key throws KeyNotFoundException; the setter adds
            // or overwrites the key index.ToString().
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return list[index.ToString()]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { list[index.ToString()] = value; }
        }

        public TChartCommand this[string index] {
            get {
                // Throws KeyNotFoundException when the key is absent; the setter below adds or
                // replaces instead.
                return list[index];
            }
            set {
                list[index] = value;
            }
        }
    }

    /// <summary>
    /// Представляет базовый класс, для CommandSet-ов, т.е.
    /// объединения команд, для их вызова всех вместе
    /// </summary>
    /// <typeparam name="Tenum"></typeparam>
    /// <typeparam name="TCommands"></typeparam>
    internal abstract class TChartCommandSetBase<Tenum, TCommands> : IDisposable, IEnumerable
        where Tenum : struct
    {
        #region Fields

        // Fields
        // ------
        [XmlIgnore]
        private Dictionary<Tenum, TCommands> _PProperties;

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Like the collection class, enumeration yields only the stored TCommands values, not
            // their keys.
            return Properties.Values.GetEnumerator();
        }

        // Properties
        // ------
        internal Dictionary<Tenum, TCommands> Properties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._PProperties;
            }
        }

        internal TCommands this[Tenum index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading a key that was never assigned throws KeyNotFoundException; assigning
                // through the setter is how entries are created.
                return this._PProperties[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._PProperties[index] = value;
            }
        }

        /// <summary>
        /// защищённый конструктор
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal TChartCommandSetBase()
        {
            // The only place the dictionary is created, so Properties and the indexer depend on
            // this constructor having run.
            this._PProperties = new Dictionary<Tenum, TCommands>();
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method. 
            // Therefore, you should call GC.SupressFinalize to 
            // take this object off the finalization queue 
            // and prevent finalization code for this object 
            // from executing a second time.
            GC.SuppressFinalize(this);
            // Always use SyncLock.
            lock (this)
            {
                // Close runs while the instance is locked, so an override must not wait on another
                // thread that also locks this object.
                this.Close(true);
            }
        }

        /// <summary>
        /// Разрешение Dispose
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Close(bool disposing)
        {
        }

    }
}
