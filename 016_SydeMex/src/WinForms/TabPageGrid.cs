/*
 * A tab page that keeps a settings object in Tag and two TDrawData instances built from it: a
 * working one in DrawData and a stored one in DrawDataMEM. ResetDrawData restores the working
 * instance from the stored one.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Remoting.Messaging;

namespace SydeMex.WinForms
{
	internal class TabPageGrid : TabPage
	{
		private TDrawData FDrawDataMEM;
		private TDrawData FDrawData;

		[MethodImpl( MethodImplOptions.NoInlining )]
		public TabPageGrid( TSettings ACCS, TOLAPControlGeneral AGrid )
		{
			// Both instances are built from the same settings with the same flag, but they are
			// separate objects.
			FDrawDataMEM = new TDrawData( ACCS, true );
			FDrawData = new TDrawData( ACCS, true );
			Tag = ACCS;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OnResize( EventArgs eventargs )
		{
			base.OnResize( eventargs );
		}

		public TDrawData DrawData {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return FDrawData; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { FDrawData = value; }
		}

		public TDrawData DrawDataMEM {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return FDrawDataMEM; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { FDrawDataMEM = value; }
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal void ResetDrawData()
		{
			// Copies into the existing DrawData object instead of swapping references, so code
			// holding that object keeps the same instance.
			FDrawData.Assign( FDrawDataMEM );
		}
	}
}
