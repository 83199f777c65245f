/*
 * Models a chart command: its display text, tooltip, image and enabled and visible state, and
 * binds that command to a WinForms ToolStripItem. AssignTo works in one of two ways. When a
 * GetToolStripItem factory is set, it returns the factory's item and copies only the hidden state.
 * Otherwise it configures the passed item and wires Click, MouseEnter and MouseLeave to Execute,
 * Enter and Leave, which raise the OnExecute, OnEnter and OnLeave delegates. Visible, Hidden and
 * Enabled can be computed on each read through the GetVisible and GetEnabled callbacks. AdaptiveTo
 * borrows another command's handlers and marks this one adaptive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	internal abstract class TChartCommand : IDescriptionable
	{
		private string _DisplayName;
		private string _Description;
		private string _UniqueName;
		private Image _Image;
		private bool _LayoutStandard;
		private ContentAlignment _ImageAlign;
		private bool _Visible;
		private bool _Adaptive;
		private bool _hidden;
		public GetEnabled GetEnabled;
		public GetEnabled GetVisible;
		private GetInstance<ToolStripItem> _Control;

		/// <summary>
		/// Hidden and Visible keep separate stored flags, so setting one does not change the other.
		/// When GetVisible is set, Hidden is the negation of that callback and the stored _hidden
		/// value is ignored.
		/// </summary>
		public bool Hidden
		{
			get
			{
				if (GetVisible == null)
				{
					return _hidden;
				}
				else
				{
					return (!GetVisible(this));
				}
			}
			set { _hidden = value; }
		}

		/// <summary>
		/// Enabled is true unless a GetEnabled callback is set. In that case it is evaluated again
		/// on every read.
		/// </summary>
		public bool Enabled
		{
			get
			{
				if (GetEnabled == null)
				{
					return true;
				}
				else
					return GetEnabled(this);
			}
		}

		protected TChartCommand()
			: base()
		{
			_ImageAlign = ContentAlignment.MiddleLeft;
			_Visible = true;
			_Adaptive = false;
		}

		public bool Adaptive
		{
			get { return _Adaptive; }
		}

		public bool Visible
		{
			get
			{
				if (GetVisible == null)
				{
					return _Visible;
				}
				else
				{
					return this.GetVisible(this);
				}
			}
			set { _Visible = value; }
		}

		public GetInstance<ToolStripItem> GetToolStripItem
		{
			get { return _Control; }
			set
			{
				_Control = value;
			}
		}

		public ContentAlignment ImageAlign
		{
			get { return _ImageAlign; }
			set { _ImageAlign = value; }
		}

		public Image Image
		{
			get { return _Image; }
			set { _Image = value; }
		}

		public bool LayoutStandard
		{
			get { return _LayoutStandard; }
			set { _LayoutStandard = value; }
		}

		public string DisplayName
		{
			get { return _DisplayName; }
			set { _DisplayName = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string UniqueName
		{
			get { return _UniqueName; }
			set { _UniqueName = value; }
		}

		public TEventExecuteCommand OnExecute;
		public TEventExecuteCommand OnEnter;
		public EventHandler OnLeave;

		public virtual void Enter()
		{
			if (OnEnter != null)
				OnEnter(this, new TEventExecuteCommandArgs(null));
		}

		public virtual void Leave()
		{
			if (OnLeave != null)
				OnLeave(this, EventArgs.Empty);
		}

		public virtual void Execute()
		{
			if (OnExecute != null)
				OnExecute(this, new TEventExecuteCommandArgs(null));
		}

		internal ToolStripItem AssignTo(ToolStripItem AItem)
		{
			return AssignTo(AItem, true);
		}

		/// <summary>
		/// When a factory is set, AItem is ignored and the factory's item is returned. Otherwise
		/// AItem is configured and returned. Each call adds another Click handler, so assigning the
		/// same item twice runs Execute twice per click. MouseEnter and MouseLeave are hooked only
		/// if OnEnter or OnLeave is already set at this moment. Enabled is copied once and is not
		/// kept in sync afterwards.
		/// </summary>
		internal ToolStripItem AssignTo(ToolStripItem AItem, bool AUseDisplayName)
		{
			if (GetToolStripItem != null)
			{
				ToolStripItem res = GetToolStripItem();
				IHiddenableItem item = res as IHiddenableItem;

				if (item != null)
				{
					item.Hidden = this.Hidden;
				}

				return res;
			}
			else
			{
				if (AUseDisplayName)
					AItem.Text = this.DisplayName;
				AItem.TextAlign = this.ImageAlign;
				AItem.Image = this.Image;
				AItem.ImageScaling = ToolStripItemImageScaling.None;
				AItem.ToolTipText = this.Description;
				AItem.Enabled = this.Enabled;
				AItem.Click += (object sender, EventArgs e) => this.Execute();

				if (OnEnter != null)
					AItem.MouseEnter += (object sender, EventArgs e) => this.Enter();
				if (OnLeave != null)
					AItem.MouseLeave += (object sender, EventArgs e) => this.Leave();

				IHiddenableItem hiddenable = AItem as IHiddenableItem;
				if (hiddenable != null)
					hiddenable.Hidden = this.Hidden;
				if (AItem is ToolStripDropDownItem)
				{
					System.Windows.Forms.ToolStripDropDown tt = ((ToolStripDropDownItem)AItem).DropDown;
				}
			}
			return AItem;
		}

		/// <summary>
		/// Copies the delegate references as they are now, so handlers assigned to ACommand later
		/// are not picked up by this command.
		/// </summary>
		internal void AdaptiveTo(TChartCommand ACommand)
		{
			this.OnEnter = ACommand.OnEnter;
			this.OnExecute = ACommand.OnExecute;
			this.OnLeave = ACommand.OnLeave;
			_Adaptive = true;
		}
	}
}
