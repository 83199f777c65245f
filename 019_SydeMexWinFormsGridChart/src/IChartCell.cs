/*
 * Declares the public contracts of grid-chart cells: a cell exposes its cube address, its row and
 * column member cells, its chart areas and X axis, the members on each axis, and the actions for
 * given details. Alongside are small contracts for measure gradients, member markers and
 * backgrounds, bounded size and zoom values, plus internal callback delegates and copy modes.
 */
namespace SydeMex.WinForms.GridChart
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using SydeMex.Common;

	public interface IChartCell : ICell
	{
		ICubeAddress Address
		{
			get;
		}

		IMemberCell RowMember
		{
			get;
		}

		IMemberCell ColumnMember
		{
			get;
		}

		TChartArea[] Charts
		{
			get;
		}

		TChartAxis AxisX 
		{
			get;
		}

		IList<TMember> XMembers
		{
			get;
		}

		IList<TMember> YMembers
		{
			get;
		}

		[
			MethodImpl(MethodImplOptions.NoInlining)
		]
		IList<TCubeAction> Actions(TChartCellDetails details);
	}

	internal delegate void THandlerChartArea(TMeasureGroup Area);

	public interface IMeasureModificator
	{
		TGradientColor Gradient
		{
			get;
			set;
		}
	}

	public interface IMemberModificator
	{
		TMarkerType Marker
		{
			get;
			set;
		}

		Color Background
		{
			get;
			set;
		}
	}

	public enum TChartAxisFormat
	{
		Discrete,
	
		Continuous
	}

	/// <summary>
	/// Only Value is settable; Min and Max are read-only here, so callers can read the range but
	/// not change it through this contract.
	/// </summary>
	public interface IChartSize<T>
	{
		T Value
		{
			get;
			set;
		}

		T Min
		{
			get;
		}

		T Max
		{
			get;
		}
	}

	public interface IZoom<T>
	{
		T Zoom
		{
			get;
			set;
		}

		T Min
		{
			get;
		}

		T Max
		{
			get;
		}
	}

	internal delegate bool TDrawThis(TPTGlyphContainer AGlyph);

	internal delegate bool GetEnabled(TChartCommand ACommand);

	internal delegate T GetInstance<T>();

	internal delegate void TEventExecuteCommand(object sender, TEventExecuteCommandArgs e);

	internal delegate void TEventSettingsTransformer<T>(object sender, TEventSettingsTransformerArgs<T> e);

	internal enum TChartCopyMode
	{
		Selection,
	
		Chart,
	
		AllChart
	}
}
