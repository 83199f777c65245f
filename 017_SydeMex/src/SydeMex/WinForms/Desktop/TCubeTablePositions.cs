using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Desktop
{
#pragma warning disable 0169, 1591
    /// <summary>
    /// Undocumented, for internal use only
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TCubeTablePositions : System.Collections.Generic.List<TCubeTablePosition>
	{
	    /// <summary>
	    /// Undocumented, for internal use only
	    /// </summary>
	    public bool HandPlaced
	    {
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get;
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set;
	    }

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		public Size EditorSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		public Rectangle ScrollValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		public FormWindowState FormWindowState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		public Point FormLocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeTablePositions()
		{
			HandPlaced = false;
		}

	    [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddPos(string aName, Point aPoint)
	    {
		    Add(new TCubeTablePosition(aName, aPoint));
	    }

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Point Location(string ATableName)
		{
		    // Matching is exact and case-sensitive; with duplicate names the first entry wins.
		    foreach (var cTCPos in this)
		    {
		        if (cTCPos.Name == ATableName)
		            return cTCPos.Position;
		    }
		    // An unknown table name yields the origin rather than an error, so callers cannot tell
		    // it apart from a table saved at (0,0).
		    return new Point(0, 0);
		}

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public void UpdatePos(string ATableName, Point ALocation)
	    {
		    foreach (var cTCPos in this)
		    {
		        if (cTCPos.Name == ATableName)
		        {
		            // Stored positions are offset by the current scroll location, e.g. location
		            // (10,20) with scroll at (0,100) is stored as (10,120).
		            cTCPos.Position = ALocation;
		            cTCPos.Position += new Size(ScrollValue.Location);
		            return;
		        }
		    }

		    // не нашли, добавим
		    Add(new TCubeTablePosition(ATableName, ALocation + new Size(ScrollValue.Location)));

		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contain(string ATableName)
		{
		    // Uses the same exact, case-sensitive name match as Location and UpdatePos.
		    foreach (var cTCPos in this)
		    {
		        if (cTCPos.Name == ATableName)
		            return true;
		    }

		    return false;
		}
	}
    /// <summary>
    /// Undocumented, for internal use only
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TCubeTablePosition
	{
		private Point FPosition;
		private string FName = "";

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeTablePosition(string name, Point position)
		{
			FName = name;
			FPosition = position;
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeTablePosition()
		{
			// The parameterless constructor gives the name "Unnamed" at the origin, so instances
			// created without arguments still have a non-null name.
			FName = "Unnamed";
			FPosition = new Point(0, 0);
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FName = value;
			}
		}

	    /// <summary>
        /// Undocumented, for internal use only
        /// </summary>
		public Point Position
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FPosition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FPosition = value;
			}
		}
	}
#pragma warning restore 0169, 1591
}
