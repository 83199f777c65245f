/*
 * Holds two untyped lists, both created empty by the constructor, and an integer offset, all
 * exposed through read-write properties.
 */
using System.Collections;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Класс далеко не лучшим образом реализует http://msdn2.microsoft.com/en-us/library/dd914920.aspx
	/// </summary>
	internal class MsoDelayedRecords
	{
		private ArrayList delayedRecords;

		public ArrayList DelayedRecords
		{
			get { return delayedRecords; }
			// The setter accepts any list, including null, and replaces the one made by the
			// constructor.
			set { delayedRecords = value; }
		}

		private ArrayList lengths;

		public ArrayList Lengths
		{
			get { return lengths; }
			set { lengths = value; }
		}

		/// <summary>
		/// The constructor never sets this, so it starts at zero.
		/// </summary>
		private int offset;

		public int Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public MsoDelayedRecords()
		{
			delayedRecords = new ArrayList();
			lengths = new ArrayList();
		}
	}
}
