/*
 * A combo box that, while IsDropOnlyByButton is true, lets only clicks near its right edge reach
 * the base control and raises EditingClick for clicks anywhere else; when the flag is false, every
 * message goes straight to the base ComboBox.
 */
#pragma warning disable 1591

namespace SydeMex.WinForms
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using SydeMex.Common;

	internal class TComboBox : ComboBox
	{
		/// <summary>
		/// The field starts out false, but the constructor sets it to true.
		/// </summary>
		private bool FIsDropOnlyByButton;
		private EventHandler EditingClick_;

		public event EventHandler EditingClick
		{
			add { EditingClick_ += value; }
			remove { EditingClick_ -= value; }
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool IsDropOnlyByButton
		{
			get { return FIsDropOnlyByButton; }
			set { FIsDropOnlyByButton = value; }
		}

		protected virtual void OnEditingClick(EventArgs e)
		{
			if (EditingClick_ != null)
			{
				EditingClick_(this, e);
			}
		}

		public TComboBox() : base()
		{
			IsDropOnlyByButton = true;
			this.SetStyle(TCommon.ControlStyles_Control, true);
			this.Left = 0;
			this.Top = 0;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (!IsDropOnlyByButton)
			{
				base.WndProc(ref m);
				return;
			}

			// For the two message numbers handled below, the mouse position decides whether the
			// base control sees the message.
			switch (m.Msg)
			{
				case 513:
					if (IsClickOnDropDownButton())
						base.WndProc(ref m);
					else
						OnEditingClick(EventArgs.Empty);
					break;

				case 515:
					if (IsClickOnDropDownButton())
						base.WndProc(ref m);
					else
						OnEditingClick(EventArgs.Empty);
					break;
				default:
					try
					{
						base.WndProc(ref m);
					}
					catch (Exception)
					{
					}
					break;
			}
		}

		private bool IsClickOnDropDownButton()
		{
			// The button area is the rightmost 2×Height pixels. For example, with Width 120 and
			// Height 20, only clicks with X > 80 count as button clicks.
			return this.PointToClient(Control.MousePosition).X > this.Width - 2 * this.Height;
		}
	}
}

#pragma warning restore 1591
