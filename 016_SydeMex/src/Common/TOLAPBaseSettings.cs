/*
 * Keeps a dictionary of settings objects keyed by an enum value and handles them as one unit for
 * copying, change notification, XML reading and writing, and disposal. Assign goes through this
 * object's own entries and copies into each one from the entry with the same key in a source
 * object, then raises the change event. Handlers added to OnChanged are stored both in a private
 * event and in a list. Close uses that list to detach each handler, including through the remover
 * given to IEventCleaner targets, before it clears and drops the dictionary. TxmlSerializator does
 * the XML reading and writing.
 */
namespace SydeMex.Common
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Base list used for multi-properties objects
	/// </summary>
	public abstract class TOLAPBaseSettings<Tenum,Tsettings> : IXmlSerializable, IEnumerable, IDisposable, INotifyPropertyChanged, IAssignable, IOLAPSettingsBase
		where Tenum : struct
		where Tsettings : IAssignable
	{
        /// <summary>
        /// Raises the INotifyPropertyChanged event. It is separate from OnChanged, so a listener on
        /// one event is not told about the other.
        /// </summary>
        internal virtual void OnPropertyChanged(string APropertyName)
        {
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(APropertyName));
		}

		/// <summary>
		/// The Conditional attribute drops calls to this method when DEBUG is not defined, so it
		/// can only throw in debug builds. It throws when the runtime type has no public property
		/// with the given name.
		/// </summary>
		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		internal void VerifyPropertyName(string propertyName)
		{
			// verify that the property name matches a real,  
			// public, instance property on this object.
			if (GetType().GetProperty(propertyName) == null)
				throw new ArgumentException("Property not found", propertyName);
		}

        bool standalone;
        /// <summary>
        /// The constructor sets this to true, and Assign copies it from the source.
        /// </summary>
        internal bool Standalone
        {
            get { return standalone; }
            set { standalone = value; }
        }

		#region IEnumerable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
		{
			// Enumerates only the settings values, not the enum keys.
			return ((System.Collections.IEnumerable)properties.Values).GetEnumerator();
		}
		#endregion

		#region Indexed properties

		[XmlIgnore]
		Dictionary<Tenum, Tsettings> properties;

		internal Dictionary<Tenum, Tsettings> Properties
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return properties; }
		}

		/// <summary>
		/// The getter throws KeyNotFoundException for a key that was never added. The setter adds a
		/// missing key or replaces the value already there.
		/// </summary>
		internal Tsettings this[Tenum index]
		{
		    [DebuggerStepThrough]
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get
			{
				return properties[index];
			}
		    [DebuggerStepThrough]
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set
			{
				properties[index] =value;
			}
		}
		#endregion

		#region Events, OnChanged

	    /// <summary>
	    /// Holds every non-null handler added through OnChanged, so Close can remove them one by
	    /// one.
	    /// </summary>
	    internal List<EventHandler> OnChangedHandlers = new List<EventHandler>();
        private event EventHandler _OnChanged;

		event EventHandler IOLAPSettingsBase.OnChanged
		{
			add
			{
				OnChanged+= value;
			}
			remove
			{
				OnChanged-= value;
			}
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TOLAPBaseSettings()
		{
			Standalone = true;
			properties = new Dictionary<Tenum, Tsettings>();
		}

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    void IAssignable.Assign(Object o)
		{
			Assign(o, false);
		}

		/// <summary>
		/// Copies only keys that exist in both objects and whose local value is not null. Keys
		/// missing from the source keep their values. This base version passes nothing on from
		/// OnlyColored; overrides may use it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Assign(Object o, bool OnlyColored)
		{
			TOLAPBaseSettings<Tenum,Tsettings> LSource = o as TOLAPBaseSettings<Tenum, Tsettings>;
			if (LSource == null)
				return;
			foreach (KeyValuePair<Tenum, Tsettings> ListItem in properties)
			{
				if (ListItem.Value != null)
				{
					if (LSource.Properties.ContainsKey(ListItem.Key))
					{
						IAssignable LVal = LSource[ListItem.Key];
						((IAssignable)ListItem.Value).Assign(LVal);
					}
				}
			}
			Standalone = LSource.Standalone;
			Changed(EventArgs.Empty);
		}

		internal event EventHandler OnChanged
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    add
			{
                // When the handler's target implements IEventCleaner, the target gets a delegate
                // that unsubscribes this handler and then clears itself. This lets the subscriber
                // detach itself later.
                IEventCleaner LSender = value.Target as IEventCleaner;
			    if (LSender != null)
			    {
			        LSender.EventHandlerRemover = delegate { OnChanged-=value; LSender.EventHandlerRemover=null; value = null;};
			    }

				_OnChanged+=value;
			    if (value!=null) OnChangedHandlers.Add(value);
			}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    remove
			{
				_OnChanged-=value;
				OnChangedHandlers.Remove(value);
			}
        }

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    internal virtual void Changed(EventArgs e)
		{
		    if (_OnChanged!=null)
		        _OnChanged(this,e);
		}

		#region IDisposable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			// Close(true) runs while holding a lock on this instance.
			lock (this)
			{
				Close(true);
			}
		}
	      
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Close(bool disposing)
		{
			if (disposing)
			{
                // Goes over a copy of the list because the remover delegate calls the OnChanged
                // remove accessor, which removes items from OnChangedHandlers. Changing the list
                // while enumerating it directly would throw.
                foreach(var h in OnChangedHandlers.ToArray())
                {
                    _OnChanged-=h;
                    var lSender = h.Target as IEventCleaner;
                    if (lSender!=null && lSender.EventHandlerRemover!=null)
                        lSender.EventHandlerRemover(lSender);
                }
                OnChangedHandlers.Clear();
				foreach (KeyValuePair<Tenum, Tsettings> ListItem in properties)
				{
					if (ListItem.Value != null)
						if (((object)ListItem) is IDisposable)
							(ListItem.Value as IDisposable).Dispose();
				}
				properties.Clear();
				// After this, properties is null, so the indexer, enumeration and Assign no longer
				// work on this object.
				properties = null;
			}
		}
	      
		#endregion

		#region IXmlSerializable Members

		public event PropertyChangedEventHandler PropertyChanged;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			TxmlSerializator.DeSerialize(reader, this);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
            TxmlSerializator.Serialize(writer, this);
		}

		#endregion
		#region IOLAPSettingsBase Members

		bool IOLAPSettingsBase.Standalone
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get
			{
				return Standalone;
			}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set
			{
				Standalone = value;
			}
		}

		void IOLAPSettingsBase.Assign(object o, bool OnlyColored)
		{
			Assign(o, OnlyColored);
		}

		#endregion
	}	
}
