/*
 * Stores chart commands in a dictionary keyed by string and enumerates the stored values. The
 * integer indexer and the keyless Add both convert a number to its decimal string, so index 3 and
 * key "3" reach the same entry. LastCommand and CallCommand are public fields that nothing here
 * reads or sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	internal class TChartCommandCollection : IEnumerable<TChartCommand>
	{
		Dictionary<string, TChartCommand> items;

		public TChartCommand LastCommand;
		public TChartCommand CallCommand;
		
		public TChartCommandCollection()
		{
			items = new Dictionary<string, TChartCommand>();
		}

		[Obsolete("")]
		public TChartCommand this[int index]
		{
			get { return items[index.ToString()]; }
			set { items[index.ToString()] = value; }
		}
		
		public TChartCommand this[string index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		[Obsolete("")]
		public void Add(TChartCommand ACommand)
		{
			// The key is the current count as text: after three keyless adds, the next one gets
			// "3". If "3" was already used as a string key, Dictionary.Add throws
			// ArgumentException.
			items.Add(items.Count.ToString(), ACommand);
		}

		public void Add(string AKey, TChartCommand ACommand)
		{
			items.Add(AKey, ACommand);
		}

		public IEnumerator<TChartCommand> GetEnumerator()
		{
			return items.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.Values.GetEnumerator();
		}
	}
}
