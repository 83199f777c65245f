/*
 * Defines chart commands that carry display data (name, description, unique name, image,
 * alignment) and three callbacks: execute, mouse enter and mouse leave. AssignTo copies that data
 * onto a ToolStripItem and wires the item's Click, MouseEnter and MouseLeave to Execute, Enter and
 * Leave, which raise the callbacks. Visibility and enablement can be supplied by GetVisible and
 * GetEnabled delegates, which take priority over the stored flags. AdaptiveTo copies another
 * command's callbacks. TChartCommandView fills its text from any IDescriptionable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using SydeMex.Common;
using SydeMex.CommonChart;
using Drawing = System.Drawing;


namespace SydeMex.WinForms.GridChart
{
	internal class TEventExecuteCommandArgs : EventArgs
	{
        object FValue;

		public object Value
		{
			get { return FValue; }
		}
		
		public TEventExecuteCommandArgs(object AValue) 
        { FValue = AValue; }
	}

	internal abstract class TChartCommand : IDescriptionable
	{
		string FDisplayName;
		string FDescription;
		string FUniqueName;
		
		Image FImage;
		bool FLayoutStandard;
		ContentAlignment FImageAlign;

		bool FVisible = true;
		
		bool FAdaptive = false;
		bool FHidden;
		
		/// <summary>
		/// When GetVisible is set, Hidden is its negation and the stored value is ignored. Without
		/// it, Hidden and Visible are independent fields and are not kept opposite.
		/// </summary>
		public bool Hidden
		{
			get 
			{ if (GetVisible == null)
				{ return FHidden; } 
			  else
			  { return !GetVisible(this); }
			}
			set
			{ FHidden = value; }
		}
		
		public bool Enabled
		{
			// Enabled is true unless GetEnabled says otherwise.
			get
			{ if (GetEnabled == null) { return true; }
			  else { return GetEnabled(this); }
			}
		}
		
		public GetEnabled GetEnabled;
		public GetEnabled GetVisible;

		GetInstance<ToolStripItem> FGetToolStripItem;
		
		public TEventExecuteCommand OnExecute;
		public TEventExecuteCommand OnEnter;
		public EventHandler OnLeave;
		
		protected TChartCommand()
		{ FImageAlign = ContentAlignment.MiddleLeft; 
			FVisible = true; FAdaptive = false; }

		public bool Adaptive
		{
			get { return FAdaptive; }
		}

		/// <summary>
		/// Команда видимая
		/// </summary>
		public bool Visible
		{
			get 
			{ 
				if (GetVisible == null)
				{ return FVisible; }
				else { return GetVisible(this); }
			}
			set { FVisible = value; } 
		}
		
		public GetInstance<ToolStripItem> GetToolStripItem
		{
			get { return FGetToolStripItem; }
			set { FGetToolStripItem = value; }
		}
		
		/// <summary>
		/// Положение иконки
		/// </summary>
		public ContentAlignment ImageAlign
		{
			get { return FImageAlign; }
			set { FImageAlign = value; }
		}
		
		/// <summary>
		/// Иконка
		/// </summary>
		public Image Image
		{
			get { return FImage; }
			set { FImage = value; }
		}
		
		/// <summary>
		/// Кнопока standard
		/// </summary>
		public bool LayoutStandard
		{
			get { return FLayoutStandard; }
			set { FLayoutStandard = value; }
		}
		
		/// <summary>
		/// Имя закладки
		/// </summary>
		public string DisplayName
		{
			get { return FDisplayName; }
			set { FDisplayName = value; }
		}

		/// <summary>
		/// Комментарий
		/// </summary>
		public string Description
		{
			get { return FDescription; }
			set
			{
				if (Description == value) {return;}

				FDescription = value;
			}
		}

		/// <summary>
		/// Уникальное имя на предмет поиска 
		/// </summary>
		public string UniqueName
		{
			get { return FUniqueName; }
			set { FUniqueName = value; }
		}
		
		public virtual void Enter()
		{
			if (OnEnter != null)
			{ OnEnter(this, new TEventExecuteCommandArgs(null)); }
		}
			
		public virtual void Leave()
		{
			if (OnLeave != null)
			{ OnLeave(this, EventArgs.Empty); }
		}
		
		public virtual void Execute()
		{
			if (OnExecute != null)
			{ OnExecute(this, new TEventExecuteCommandArgs(null)); }
		}

		internal ToolStripItem AssignTo(ToolStripItem AItem) {
            return AssignTo(AItem, true);
        }

		internal ToolStripItem AssignTo(ToolStripItem AItem, bool AUseDisplayName)
		{
			// A factory, when set, replaces AItem completely. No text, image or handlers are
			// applied; only Hidden is pushed to the created item if it implements IHiddenableItem.
			if (GetToolStripItem != null)
			{
				var r = GetToolStripItem();
				var I = r as IHiddenableItem;
				if (I != null) {I.Hidden = this.Hidden;}
				return r;
			}
			
			if (AUseDisplayName) {AItem.Text = DisplayName;}
			AItem.TextAlign = ImageAlign;
			AItem.Image = Image;
			AItem.ImageScaling = ToolStripItemImageScaling.None;
			
			AItem.ToolTipText = Description;			
			// Enabled is read once, at assign time. Later changes from GetEnabled do not reach the
			// item here.
			AItem.Enabled = Enabled;
			
			// The handler is added with +=, so assigning the same item twice makes one click run
			// Execute twice.
			AItem.Click += HItemClick;
			
			// Enter and leave are hooked only if their callbacks already exist. Setting OnEnter or
			// OnLeave after AssignTo leaves the item unhooked.
			if (OnEnter != null)
			{ AItem.MouseEnter += HItemMouseEnter; }
			
			if (OnLeave != null)
			{ AItem.MouseLeave += HItemMouseLeave; }

			var H = AItem as IHiddenableItem;
			if (H != null)
			{
				H.Hidden = Hidden;
			}

			var D = AItem as ToolStripDropDownItem;
			if (D != null) { var I = D.DropDown; }

			return AItem;
		}

		/// <summary>
		/// This copies the other command's current delegate references and leaves display data
		/// untouched. Adaptive then stays true, since nothing here resets it.
		/// </summary>
		internal void AdaptiveTo(TChartCommand ACommand)
		{
			OnEnter = ACommand.OnEnter;
			OnExecute = ACommand.OnExecute;
			OnLeave = ACommand.OnLeave;

			FAdaptive = true;
		}
		
		void HItemClick(object sender, EventArgs e)
		{
			this.Execute();
		}
		
		void HItemMouseEnter(object sender, EventArgs e)
		{
			this.Enter();
		}
		
		void HItemMouseLeave(object sender, EventArgs e)
		{
			this.Leave();
		}
	}

	internal class TChartCommandView : TChartCommand
	{
        public TChartCommandView() { }

        public TChartCommandView(IDescriptionable AData)
            : this()
        {
            // Only the three descriptive texts are copied; the image and flags keep their
            // defaults.
            this.Description = AData.Description;
            this.DisplayName = AData.DisplayName;
            this.UniqueName = AData.UniqueName;
        }
    }
}
