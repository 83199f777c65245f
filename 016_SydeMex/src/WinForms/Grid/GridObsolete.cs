/*
 * Gives the obsolete grid control its grid setup. The constructor sets the analysis type to Grid
 * and builds a GridAxisLayout bound to the control. The view-model wrapper over that layout is
 * created only on first read of VM_GridAxisLayout and then reused. GridAxisLayout picks its
 * default selection colors from the first two entries of the inherited color list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Web;
using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// The class for displaying and manipulating the cube structure and the data of the current OLAP slice.
	/// </summary>
	[ToolboxBitmap(typeof(TOLAPGridObsolete), "RadarGrid.bmp"), Bindable(true), Designer(typeof(TOLAPGridDesigner)),
	Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice."),
	DefaultProperty("Cube"), DesignTimeVisible(false), Obsolete("Please use TOLAPAnalysis")]
	public class TOLAPGrid : TOLAPAnalysis
	{
		/// <summary>
		/// Assigned in the constructor, so it is set before the lazy view-model wrapper can be
		/// built from it.
		/// </summary>
		GridAxisLayout _AxisLayout;
		VM_GridAxisLayout _mobileAxisLayout;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override TScrollable GetScrollable(Control AControl) { return base.GetScrollable(AControl);}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TOLAPGrid() : base()
		{
			AnalysisType = AnalysisType.Grid;
			_AxisLayout = new GridAxisLayout(this);
		}

		[Browsable(false)]
		[Obsolete("Use VM_AxisLayout property")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VM_GridAxisLayout VM_GridAxisLayout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _VM_AxisLayout; }
		}

		/// <summary>
		/// The wrapper is created on the first read and cached, so every later read returns the
		/// same instance built over _AxisLayout.
		/// </summary>
		private VM_GridAxisLayout _VM_AxisLayout { get { return _mobileAxisLayout ?? (_mobileAxisLayout = new VM_GridAxisLayout(_AxisLayout, this)); } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete("")]
		public void UpdateLevelsPageStatus(bool p1, int p2)
		{
		}
	}

	[Obsolete("Use AnalysisAxesLayout")]
	public class GridAxisLayout : AnalysisAxesLayout
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GridAxisLayout(TOLAPControlGeneral aGrid) : base(aGrid as TOLAPAnalysis)
		{
			// The default colors
			this.SelectedColorBack = this.ColorList.FirstOrDefault();
			// Skip(1).FirstOrDefault takes the second color. If the list has fewer than two
			// entries it takes the element type's default value.
			this.SelectedColorFore = this.ColorList.Skip(1).FirstOrDefault();
		}
	}
}
