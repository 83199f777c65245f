/*
 * Holds two internal menu item subclasses for the grid and three wrappers that each store one
 * lookup value as the integer form of its key. The wrapper constructor that takes a value writes
 * that value's Key into Data. GetBack casts Data back to the key type and looks it up in the
 * type's static Dict, falling back to a fixed default when the key is not registered.
 */
#region using

using System;
using SydeMex.Common;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

#endregion

namespace SydeMex.WinForms.Grid
{
	#region ToolStripMenuItemGrid

	internal class ToolStripMenuItemGrid : ToolStripMenuItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ToolStripMenuItemGrid()
			: base() { ;}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ToolStripMenuItemGrid(string text, Image image, EventHandler onClick)
			: base(text, image, onClick) { ;}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		/// <summary>
		/// Has no state of its own: it only reads and writes Checked, so setting RadioCheck and
		/// setting Checked are the same thing.
		/// </summary>
		public bool RadioCheck
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Checked;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Checked = value;
			}
		}
	}

	#endregion

	#region ToolStripMenuItemGridAction

	/// <summary>
	/// A menu item that carries an action together with the cell it applies to.
	/// </summary>
	internal class ToolStripMenuItemGridAction : ToolStripMenuItem
	{
		/// <summary>
		/// Set only by the three-argument constructor; the parameterless constructor leaves this
		/// field and _Cell null.
		/// </summary>
		public TCubeAction _Act;
		public IDataCell _Cell;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ToolStripMenuItemGridAction()
			: base() { ;}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ToolStripMenuItemGridAction(string text, IDataCell cell, TCubeAction act)
			: base(text)
		{
			_Cell = cell;
			_Act = act;
		}
	}

	#endregion

	//---------------------------------------------------------------------------

	#region TxmlColorSchemes

	public class TxmlColorSchemes : TxmlWrapper<TColorSchemes>
	{
		public int Data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxmlColorSchemes()
			: base() { ;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxmlColorSchemes(TColorSchemes AData)
			: base() { Data = (int)AData.Key; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override TColorSchemes GetBack()
		{
			TColorSchemes.TKey key = (TColorSchemes.TKey)this.Data;
			// An unregistered key returns Rainbow instead of throwing, so any integer in Data
			// still yields a usable scheme.
			if (TColorSchemes.Dict.ContainsKey(key))
				return TColorSchemes.Dict[key];
			else
				return TColorSchemes.Rainbow;
		}
	}

	#endregion

	#region TxmlActivityKind

	public class TxmlActivityKind : TxmlWrapper<TActivityType>
	{
		public int Data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxmlActivityKind()
			: base() { ;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxmlActivityKind(TActivityType AData)
			: base() { Data = (int)AData.Key; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override TActivityType GetBack()
		{
			TActivityType.TKey key = (TActivityType.TKey)Data;
			// As with the color schemes, a key missing from Dict falls back to Gradient.
			if (TActivityType.Dict.ContainsKey(key))
				return TActivityType.Dict[key];
			else
				return TActivityType.Gradient;
		}
	}

	#endregion

	#region TxmlFormatKind

	public class TxmlFormatKind : TxmlWrapper<TFormatType>
	{
		public int Data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxmlFormatKind()
			: base() { ;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TxmlFormatKind(TFormatType AData)
			: base()
		{
			// A null value is stored as 0. GetBack then returns whatever Dict maps key 0 to, or
			// BackColor if key 0 is not registered.
			if (AData == null)
				Data = 0;
			else
				Data = (int)AData.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override TFormatType GetBack()
		{
			TFormatType.TKey key = (TFormatType.TKey)Data;
			if (TFormatType.Dict.ContainsKey(key))
				return TFormatType.Dict[key];
			else
				return TFormatType.BackColor;
		}
	}

	#endregion
}
