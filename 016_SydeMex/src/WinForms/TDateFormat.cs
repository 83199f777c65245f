/*
 * A TTextFormat whose text is a date format string: the constructor seeds that text from the
 * resource string "exprt_ExportDateFormat", draws it gray and sets the alignments to Near and Far.
 * StringFormat reads and writes the same base Text.
 */
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace SydeMex.WinForms
{
	public class TDateFormat : TTextFormat
	{
		[MethodImpl(MethodImplOptions.NoInlining)]public TDateFormat():base()
		{
			base.AlignText = StringAlignment.Near;
			base.AlignLine = StringAlignment.Far;
			base.Text = RadarUtils.GetResStr("exprt_ExportDateFormat");
			this.ForeColor = System.Drawing.Color.Gray;
		}

		/// <summary>
		/// Name of TDateFormat property
		/// </summary>
		[Browsable(true), Description("Header of page"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string StringFormat
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// StringFormat has no field of its own, so assigning either it or Text changes
				// both.
				return base.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// The override only attaches the designer default; storage and behaviour stay in the base
		/// class.
		/// </summary>
		[DefaultValue(StringAlignment.Center)]
		public override StringAlignment AlignText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return base.AlignText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				base.AlignText = value;
			}
		}

		/// <summary>
		/// Same as AlignText: it only attaches the designer default.
		/// </summary>
		[DefaultValue(StringAlignment.Center)]
		public override StringAlignment AlignLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return base.AlignLine;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				base.AlignLine = value;
			}
		}
	}
}
