using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	/// <summary> Базовый коллекция настроек. </summary>
	internal abstract class TChartCommandSetBase<Tenum, TCommands> : IDisposable, IEnumerable
		where Tenum : struct
	{
		#region IEnumerable Members
		/// <summary> Returns an enumerator. </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Only the stored values are enumerated, not the keys.
			return this.Properties.Values.GetEnumerator();
		}
		#endregion
		/// <summary> Коллекция настроек. </summary>
		[XmlIgnoreAttribute]
		Dictionary<Tenum, TCommands> FProperties ;
		internal Dictionary<Tenum, TCommands> Properties { get { return FProperties; } }
		/// <summary> Access by index to the collection. </summary>
		internal TCommands this[Tenum index]
		{
			// An enum value that has not been added throws KeyNotFoundException; the setter adds
			// it or replaces it.
			get { return FProperties[index]; }
			set { FProperties[index] = value; }
		}
		protected internal TChartCommandSetBase()
		{
			FProperties = new Dictionary<Tenum, TCommands>();
		}
		/// <summary>
		/// Close runs under a lock on this instance, so concurrent Dispose calls run one at a time.
		/// </summary>
		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
			lock (this){
				Close(true);
			}
		}
		protected virtual void Close(bool disposing)
		{
		}
	}
}
