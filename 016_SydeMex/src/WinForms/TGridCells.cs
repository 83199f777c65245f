using System;

namespace SydeMex.WinForms 
{
	/// <summary>
	/// Provides the types of table cells  
	/// </summary>
	[Flags]
	public enum TGridCells
	{
		/// <summary>
		/// All templates
		/// </summary>
		All					= 255,

		/// <summary>
		/// The type of member that is Group when the other parameter is true(othewise Group^Member)
		/// </summary>
		Group				= 1,

		/// <summary>
		/// The type of collapsed member
		/// </summary>
		Level				= 128,

		/// <summary>
		/// The type of member that gets into the sum of aggregates
		/// </summary>
		Member				= 2,

		/// <summary>
		/// A sum of members
		/// </summary>
		MemberTotal			= 4,

		/// <summary>
		/// Mouse over
		/// </summary>
		MouseOver			= 16,

		/// <summary>
		/// Colored cell level under the mouse
		/// </summary>
		MouseOverCellLevel	= 32,
		
		/// <summary>
		/// Colored cell member under the mouse
		/// </summary>
		MouseOverCellMember	= 64
	}
}
