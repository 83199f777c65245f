/*
 * A list entry in a cube designer that stands for one data column of a cube table, or for a
 * calculated hierarchy or measure. It tracks whether that entry is mapped to a hierarchy, a
 * measure or nothing, and draws an icon, a caption and a focus frame to match. The Hierarchy and
 * Measure setters clear each other and pass a type to ItemsType, whose setter only picks the icon
 * while its getter works the type out again from the current hierarchy, measure and column. A
 * mouse-down shows a context menu built by FillContextMenu, whose handlers ask the editor's
 * Manager to add or remove hierarchies and measures and then make this item the focused list item.
 * For date-time columns, the ".." button or a double-click opens a BI members list editor, whose
 * events ask the Manager for the date-time hierarchy again. OnPaint also moves any anchors
 * attached to the item to the item's row in its cube table.
 */
namespace SydeMex.CyriTia.Web.Design
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Runtime.CompilerServices;
	using SydeMex.CyriTia.Common;


	/// <summary>
	/// The parameterless constructor leaves the editor, list, column and table references null.
	/// Only the four-argument constructor wires the mouse, parent and button events and sets the
	/// type from the column.
	/// </summary>
	internal class TRadarListItem : Panel
	{
		/// <summary>
		/// Its Visible flag backs DateTimeButton. Init parents it to this panel only for DateTime
		/// columns.
		/// </summary>
		protected Button _Button;

		private TCubeEditor _CubeEditor;

		protected TCubeHierarchy _Hierarchy;

		private TCubeMeasure _Measure;

		private int _Index;

		/// <summary>
		/// Saved on mouse enter and put back on mouse leave.
		/// </summary>
		private Color OldColor;

		private ToolTip _ToolTip;

		/// <summary>
		/// Called at the end of OnPaint so subscribers can draw over the item.
		/// </summary>
		private TEventDrawRadarListItem _OnDrawItem;

		/// <summary>
		/// Used for Up/Down navigation and for the width of the focus frame.
		/// </summary>
		internal TRadarList _RadarList;

		/// <summary>
		/// When set, it decides the caption in Text, the icon chosen by the ItemsType setter, and
		/// whether the item counts as date-time.
		/// </summary>
		private GenericDataColumn _DataColumn;

		private TCubeTable _CubeTable;

		/// <summary>
		/// Read only by the ItemsType getter, where a true value makes the item report itUDDateTime
		/// even without a DateTime column.
		/// </summary>
		protected bool _DateTimeEmulator;

		private Image _Image;

		/// <summary>
		/// Caption used only when there is no column and no calculated hierarchy or measure.
		/// </summary>
		private string _Text;

		private TAnchorCollection _Anchors;

		private TEventMouseItemDown _OnEventMouseItemDown;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// ItemsType here is the derived getter value, not a stored field.
			return string.Format("Text={0} ItemType={1}", Text, ItemsType.ToString());
		}

		public TCubeEditor CubeEditor { [MethodImpl(MethodImplOptions.NoInlining)] get { return _CubeEditor; } }

		/// <summary>
		/// Cleared by SetTypeAsDataColumn and _Button_Click, and refilled from sibling hierarchies
		/// or the editor defaults before the BI editor opens.
		/// </summary>
		internal TrsBITypeSet BIMembersTypeSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _BIMembersTypeSet; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _BIMembersTypeSet = value; }
		}

		/// <summary>
		/// Will return NIL if not valid
		/// </summary>
		public TCubeHierarchy Hierarchy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Hierarchy; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Clearing the measure keeps the hierarchy and the measure exclusive. The
				// ItemsType getter checks _Measure first, so a leftover measure would hide the new
				// hierarchy.
				_Measure = null;
				_Hierarchy = value;
				if (value != null)
				{
					CubeEditor.SetTooltip(this, value.Description);
					// A DateTime column wins over the hierarchy's own flags. A hierarchy with both
					// IDField and ParentField on a DateTime column still becomes itUDDateTime and
					// shows the button.
					if (_DataColumn != null && _DataColumn.DataType == typeof(DateTime))
					{
						// Assigning ItemsType only updates the icon. The reported type is derived
						// again on each read.
						ItemsType = TItemsType.itUDDateTime;
						DateTimeButton = true;
					}
					else
					{
						if (value.CalculatedByRows)
						{
							ItemsType = TItemsType.itCalcHierarchy;
						}
						else
						{
							// Both the ID field and the parent field must be non-empty for a
							// parent-child icon. If either is empty, the attribute icon is used.
							if (!string.IsNullOrEmpty(_Hierarchy.IDField) && !string.IsNullOrEmpty(_Hierarchy.ParentField))
							{
								ItemsType = TItemsType.itHierParendChild;
							}
							else
							{
								ItemsType = TItemsType.itHierAttribute;
							}
						}
					}
				}
				else
				{
					// Null clears the mapping, and the column gets its plain data-type icon back.
					ItemsType = TItemsType.itNone;
				}
			}
		}

		/// <summary>
		/// Lookup in 'Anchors' for presence of arrow in diagram
		/// </summary>
		internal bool ArrowPresent
		{
			// Any anchor counts, whatever kind of arrow end it carries.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Anchors.Count > 0; }
		}

		/// <summary>
		/// Lookup in anchors for presence of specified arrow type
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool ArrowClosePresent(TArrowClose Aparam)
		{
			// Skips the loop when there are no anchors at all.
			if (!ArrowPresent)
				return false;
			foreach (TAnchor _Anchor in Anchors)
			{
				if (_Anchor.ArrowClose == Aparam)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Will return NIL if not valid
		/// </summary>
		public SydeMex.CyriTia.Web.TCubeMeasure Measure
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Measure; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Mirrors the Hierarchy setter: the hierarchy is dropped and the icon becomes the
				// calculated or plain measure icon.
				_Measure = value;
				_Hierarchy = null;
				if (value != null)
				{
					CubeEditor.SetTooltip(this, value.Description);
					if (value.CalculatedByRows)
					{
						ItemsType = TItemsType.itCalcMeasure;
					}
					else
					{
						ItemsType = TItemsType.itMeasure;
					}
						
				}
				else
				{
					ItemsType = TItemsType.itNone;
				}
			}
		}

		/// <summary>
		/// Prefers the hierarchy. The result is null only when neither a hierarchy nor a measure is
		/// set.
		/// </summary>
		public object Data { [MethodImpl(MethodImplOptions.NoInlining)] get { return (object)Hierarchy ?? (object)Measure; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DataReset()
		{
			// Writes the fields directly, so no tooltip or ItemsType update runs and the current
			// icon stays as it is.
			_Hierarchy = null;
			_Measure = null;
		}

		/// <summary>
		/// Assigned in TRadarListItem_ParentChanged from the parent's control count.
		/// </summary>
		public int Index { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Index; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Init(string AText)
		{
			SuspendLayout();
			AutoSize = true;
			AllowDrop = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			BorderStyle = BorderStyle.None;
			_Button = new Button();
			_Button.Visible = false;
			_Button.Dock = DockStyle.Right;
			// The minimum size keeps the 16x16 button from being shrunk by the GrowAndShrink
			// auto-size mode.
			_Button.Size = new Size(16, 16);
			_Button.MinimumSize = _Button.Size;
			_Button.Text = "..";
			// Non-date items never parent the button, so it is not displayed on them even if
			// DateTimeButton is set to true.
			if (_DataColumn != null && _DataColumn.DataType == typeof(DateTime))
			{
				_Button.Parent = this;
				_Button.BringToFront();
				_Button.Click += new EventHandler(_Button_Click);
			}
			Margin = new Padding(0);
			Padding = new Padding(2, 2, 2, 2);
			TabIndex = 0;
			_Text = AText;
			// Layout is resumed without an immediate pass, and PerformLayout then runs a single
			// pass after all properties are set.
			ResumeLayout(false);
			PerformLayout();

			// The collection gets this item as its owner, and anchors added later refer back to
			// it.
			_Anchors = new TAnchorCollection(this);
		}

		public bool DateTimeButton
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Button.Visible; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Button.Visible = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void _Button_Click(object sender, EventArgs e)
		{
			_BIMembersTypeSet.Clear();
			bool noUserDefinedHierarchy = true;
			if (Hierarchy != null)
			{
				TCubeDimension PdimHierarchyDatetime = Hierarchy.Dimension;
				TCubeDimension Ldim = null;
				TCubeEditorTreeItem TIDimen = null;
				// Only the top-level tree nodes are searched, for the one whose Tag is this
				// hierarchy's dimension.
				foreach (TreeNode fN in _CubeEditor.CubeEditorTree.Nodes)
				{
					TCubeEditorTreeItem tN = fN as TCubeEditorTreeItem;
					Ldim = tN.Tag as TCubeDimension;
					if (object.ReferenceEquals(PdimHierarchyDatetime, Ldim) && Ldim != null)
					{
						TIDimen = tN;
						break;
					}
				}
				if (TIDimen != null)
				{
					foreach (TreeNode L in TIDimen.Nodes)
					{
						TCubeHierarchy LH = L.Tag as TCubeHierarchy;
						if (LH != null)
						{
							// Only attribute hierarchies on the same data table and display field
							// that carry a BI member type add members. Each member keeps that
							// hierarchy's format string.
							if (LH.FDataTable ==
							  Hierarchy.FDataTable &&
						       LH.FDisplayField ==
							  Hierarchy.FDisplayField)
							{
								if (LH.Origin == THierarchyOrigin.hoAttribute)
								{
									if (LH.BIMembersType != TBIMembersType.ltNone)
									{
										TMemberData LMember = TDefMembers.FindByBIMember(LH.BIMembersType);
										LMember.FormatString = LH.FormatString;
										_BIMembersTypeSet.AddMemberData(LMember);
									}
								}
							}
						}
						// Any user-defined hierarchy on the same display field, in any table,
						// blocks the defaults below.
						if (LH != null && 
							LH.FDisplayField == 
							  Hierarchy.FDisplayField)
						{
							if (LH.Origin == THierarchyOrigin.hoUserDefined)
							{
								noUserDefinedHierarchy = false;
							}
						}
					}
				}
			}
			// The defaults are loaded only if nothing matched and no user-defined hierarchy
			// exists. If one exists, the set stays empty.
			if (_BIMembersTypeSet.Count == 0)
			{
				if (noUserDefinedHierarchy)
				{
					TCubeEditorTool.ResetDefaultBIMembers(ref _BIMembersTypeSet);
				}
			}
			// The same three handlers are wired for every opening, so OK, change and reset all go
			// through the Manager.
			rsCubeEditBIList Editor =
					 new rsCubeEditBIList(this);
			Editor.HierExist = 
				!(_Hierarchy == null);
			Editor.OnBIChanged += 
			new TEventBIChanged(editor_OnBIChanged);
			Editor.OnOkPressed += 
			new TEventBIChanged(editor_OnOkPressed);
			Editor.OnResetClick +=
			new TEventBIChanged(editor_OnResetClick);
			Editor.ShowEditor();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _Label_MouseEnter(object sender, EventArgs e)
		{
			// The focused item keeps its color. Other items are darkened by 80 through
			// TCommon.ColorBrightDown while hovered.
			if (!object.ReferenceEquals(_CubeEditor.CubeTables.FocusedListItem, this))
			{
				OldColor = BackColor;
				BackColor = TCommon.ColorBrightDown(BackColor, 80);
			}
			// Shows status help for this item. Mouse leave clears it with nulls.
			CubeEditor.RefreshStatusHelp(this, null);

	
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TRadarListItem_MouseMove(object sender, MouseEventArgs e)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _Label_MouseLeave(object sender, EventArgs e)
		{
			BackColor = OldColor;
			_CubeEditor.RefreshStatusHelp(null, null);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _Label_MouseClick(object sender, MouseEventArgs e)
		{
			// Notifies subscribers first; the constructor hooks the owning cube table's
			// MouseItemDown here.
			if (_OnEventMouseItemDown != null)
			{
				TEventMouseItemDownArgs args =
				  new TEventMouseItemDownArgs(this, _RadarList);
				_OnEventMouseItemDown(this, args);
			}
			if (e.Button == MouseButtons.Right)
			{
				// The menu is built fresh on each right click, so it reflects the current
				// ItemsType and dimensions.
				TContextMenu x = new TContextMenu();
				FillContextMenu(x);
				x.Show(MousePosition);
			}
			if (e.Clicks == 1 && e.Button == MouseButtons.Left)
			{
				// A single left click selects the matching hierarchy or measure node in the
				// editor.
				_CubeEditor.ShowNodeWithData(Data);
			}
			// A left double-click on a mapped date-time item opens the BI editor, the same editor
			// the ".." button opens.
			if (ItemsType == TItemsType.itUDDateTime &&
				e.Button == MouseButtons.Left &&
				  e.Clicks == 2 && Data != null)
			{

				rsCubeEditBIList Editor =
					 new rsCubeEditBIList(this);
				Editor.HierExist =
					!(_Hierarchy == null);
				Editor.OnBIChanged +=
				new TEventBIChanged(editor_OnBIChanged);
				Editor.OnOkPressed +=
				new TEventBIChanged(editor_OnOkPressed);
				Editor.OnResetClick +=
				new TEventBIChanged(editor_OnResetClick);
				Editor.ShowEditor();
			}
			else if (e.Clicks == 2 && e.Button == MouseButtons.Left &&
				  ItemsType == TItemsType.itUDDateTime && Data != null)
			{

				rsCubeEditBIList Editor =
					 new rsCubeEditBIList(this);
				Editor.HierExist =
					!(_Hierarchy == null);
				Editor.OnBIChanged +=
				new TEventBIChanged(editor_OnBIChanged);
				Editor.OnOkPressed +=
				new TEventBIChanged(editor_OnOkPressed);
				Editor.OnResetClick +=
				new TEventBIChanged(editor_OnResetClick);
				Editor.ShowEditor();
			}
			// Every mouse-down, with any button, ends by focusing the item and starting a drag
			// that carries the item itself as data. DoDragDrop returns only when the drag is over.
			Focus();
			DoDragDrop(this, DragDropEffects.All);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void editor_OnResetClick(object sender, TEventBIChangedArgs e)
		{
			// The dimension is captured before Hierarchy is replaced below.
			TCubeDimension LDIm = Hierarchy.Dimension;
			TCubeHierarchy res = null;

			foreach (TCubeHierarchy LCH in _Hierarchy.Dimension.Hierarchies)
			{
				// Matches by display name equal to the column caption, and only among user-defined
				// hierarchies.
				if (LCH.DisplayName == _DataColumn_Caption && LCH.Origin == THierarchyOrigin.hoUserDefined)
				{
					res = LCH;
					break;
				}
			}
			if (res == null)
			{
				res = new TCubeHierarchy();
				res.Init(_Hierarchy.Dimension);
				res.FDisplayName = _DataColumn_Caption;
				// The unique name is built from the display name and the dimension's unique name,
				// so columns with the same name in different dimensions do not clash.
				res.UniqueName = RadarUtils.MakeUniqueName(res.FDisplayName, _Hierarchy.Dimension.UniqueName);
				res.Origin = THierarchyOrigin.hoUserDefined;
				_Hierarchy.Dimension.Hierarchies.Add(res);
			}
			Hierarchy =
			 _CubeEditor.Manager
			   .AddHierDateTimeAGAIN(this,
				 new TManagerArgs(this, LDIm));

			// Clear-then-add means a repeated reset does not add the same children twice.
			res.ChildrenList.Clear();
			foreach (TCubeHierarchy L in _Hierarchy.Dimension.Hierarchies)
			{
				if (L.BIMembersType != TBIMembersType.ltNone)
				{
					res.ChildrenList.Add(L);
				}
						
			}

			// Tells the Manager that the changes are complete.
			_CubeEditor
				.Manager
					.AfterManaring(this, new TEventAfterManageringArgs());

			_CubeEditor.CubeTables.FocusedListItem = this;
			
		}


		private String _DataColumn_Caption
		{
			// Falls back to Text when there is no column. With a column, both paths give the
			// column name.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 
					_DataColumn == null ? 
					     Text : _DataColumn.ColumnName; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void editor_OnOkPressed(object sender, TEventBIChangedArgs e)
		{
			TCubeDimension LDIm = Hierarchy.Dimension;
			TCubeHierarchy CH =
			 _CubeEditor.Manager
			   .AddHierDateTimeAGAIN(this,
				 new TManagerArgs(this, LDIm));
			if (CH != null && Hierarchy != null &&
				     CH.BIMembersType != TBIMembersType.ltNone &&
					    Hierarchy.ChildrenList.Contains(CH)
			    )
			{
				CH = Hierarchy;
			}
			if (!
				object.ReferenceEquals(Hierarchy, CH)
			   )
			     Hierarchy = CH;
			_CubeEditor.CubeTables.FocusedListItem = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void editor_OnBIChanged(object sender, TEventBIChangedArgs e)
		{
			// Same steps as OK: the item stays on its parent hierarchy when the result is one of
			// its BI children.
			TCubeDimension LDIm = Hierarchy.Dimension;
			TCubeHierarchy CH =
			  _CubeEditor.Manager
			    .AddHierDateTimeAGAIN(this,
				  new TManagerArgs(this, LDIm));


			if (CH != null && Hierarchy != null &&
				     CH.BIMembersType != TBIMembersType.ltNone &&
					    Hierarchy.ChildrenList.Contains(CH)
			    )
			{
				CH = Hierarchy;
			}
			if (!object.ReferenceEquals(
					  Hierarchy, CH))
			     Hierarchy = CH;
			

			_CubeEditor.CubeTables.FocusedListItem = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool IsInputKey(Keys keyData)
		{
			if (TCommon.PresentKeyCodeIn(keyData, Keys.Up) ||
					TCommon.PresentKeyCodeIn(keyData, Keys.Down))
				return true;
			return base.IsInputKey(keyData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			TCubeTables CT = _CubeEditor.CubeTables;
			switch (e.KeyCode)
			{
				case Keys.Up:
					{
						// At the first item Up keeps the same focused item but still refocuses it.
						// With Index 0 nothing moves.
						if (Index > 0)
						{
							CT.FocusedListItem = _RadarList.Item(Index - 1);
						}
						CT.FocusedListItem.Focus();
						break;
					}
				case Keys.Down:
					{
						// The last item stays put. With 5 items, Index 4 does not move on Down.
						if (Index < _RadarList.ItemsCount - 1)
						{
							CT.FocusedListItem = _RadarList.Item(Index + 1);
						}
						CT.FocusedListItem.Focus();
						break;
					}
			}
			// Repaints the whole list with its children so the dashed focus frames of the old and
			// new items are both redrawn.
			_RadarList.Invalidate(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMAddMeasure(object sender, EventArgs e)
		{
			// Sets the field directly rather than through Measure, so no tooltip is set and the
			// hierarchy is not cleared. The getter still reports a measure because it checks
			// _Measure first.
			TCubeMeasure LM = _CubeEditor.Manager.AddMeasure(this,
			  new TManagerArgs(this, (TCubeDimension)null));
			_Measure = LM;
			ItemsType = TItemsType.itMeasure;
			_CubeEditor.CubeTables.FocusedListItem = this;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMRemoveMeasure(object sender, EventArgs e)
		{
			// The measure is cleared only when the Manager reports success, but focus moves to
			// this item either way.
			if (_CubeEditor.Manager.RemoveMeasure(this,
			 new TManagerArgs(this, (TCubeDimension)null)))
			{
				_Measure = null;
				ItemsType = TItemsType.itNone;
			}
			_CubeEditor.CubeTables.FocusedListItem = this;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMAddHierToOLDDim(object sender, EventArgs e)
		{
			// Expects the sender to be a ToolStripMenuItem whose Tag holds the target dimension.
			TCubeDimension LDim =
				(sender as ToolStripMenuItem).Tag as TCubeDimension;
			Hierarchy =
			 _CubeEditor.Manager.AddHierToOLDDim(this,
			   new TManagerArgs(this, LDim));
			_CubeEditor.CubeTables.FocusedListItem = this;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMAddHierToNewDim(object sender, EventArgs e)
		{
			Hierarchy =
			  _CubeEditor.Manager.AddHierToNewDim(this,
			   new TManagerArgs(this, (TCubeDimension)null)
				);
			_CubeEditor.CubeTables.FocusedListItem = this;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMAddHierTIMEToOLDDim(object sender, EventArgs e)
		{
			TCubeDimension LDim =
				(sender as ToolStripMenuItem).Tag as TCubeDimension;
			// The time variant passes the column, the table and the default BI member set along
			// with the dimension.
			Hierarchy =
			  _CubeEditor
			   .Manager.AddHierTIMEToOLDDim(this,
				  new TManagerArgs(_DataColumn,
					LDim, this, _CubeTable, TDefMembers.GetDefaultSet()));

			_CubeEditor.CubeTables.FocusedListItem = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMAddHierTIMEToNewDim(object sender, EventArgs e)
		{

			// A new dimension is requested first, and a null result ends the handler with nothing
			// changed.
			TCubeDimension LDim = _CubeEditor
			 .Manager.AddNewDimQuery(this,
			  new TManagerArgs(this, (TCubeDimension)null));
			if (LDim == null)
				return;
			Hierarchy =
			 _CubeEditor.Manager
				.AddHierTIMEToOLDDim(this,
					new TManagerArgs(this, LDim));
			_CubeEditor.CubeTables.FocusedListItem = this;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CMRemoveHierarchy(object sender, EventArgs e)
		{
			// For a BI-typed hierarchy it also removes every hierarchy in the dimension that
			// shares its data table, display field and ID field. The matches are collected before
			// any removal, so the dimension's list is not changed while it is being read.
			if (Hierarchy != null)
			{
				List<TCubeHierarchy> RemoveList =
				   new List<TCubeHierarchy>();
				TCubeDimension LD = _Hierarchy.Dimension;
				if (_Hierarchy.BIMembersType != TBIMembersType.ltNone)
				{
					foreach (TCubeHierarchy L in LD.Hierarchies)
					{
						if (L.FDataTable == _Hierarchy.FDataTable &&
							   L.FDisplayField == _Hierarchy.FDisplayField &&
								 L.FIDField == _Hierarchy.FIDField)
						{
							RemoveList.Add(L);
						}
					}
				}
				_CubeEditor.Manager.RemoveHierarchy(this,
				  new TManagerArgs(this, (TCubeDimension)null));
				foreach (TCubeHierarchy L in RemoveList)
				{
					// The Manager receives only this item and a null dimension, so _Hierarchy is
					// pointed at each target, bypassing the setter, before each call. It is left
					// on the last one.
					this._Hierarchy = L;
					_CubeEditor.Manager.RemoveHierarchy(this,
				        new TManagerArgs(this, (TCubeDimension)null));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillContextMenu(TContextMenu ACM)
		{
			
			bool MeasureWasAdded = false;
			bool ItemIsTimeDimension = _DataColumn != null && _DataColumn.DataType == typeof(DateTime);

			ToolStripMenuItem LM = null;

			// Date-time columns always get the timer icon before the menu is built.
			if (ItemIsTimeDimension)
			{
				ItemsType = TItemsType.itUDDateTime;
			}

			// Marking as a measure is offered for non-date columns of the fact table, or for any
			// column when no fact table is set. It is hidden when the current measure is
			// calculated.
			if ((!ItemIsTimeDimension &&
				object.ReferenceEquals(_CubeEditor.CubeTables.FactTable, _CubeTable)) ||
				(_CubeEditor.CubeTables.FactTable == null))
			{
				if (Measure == null || !Measure.CalculatedByRows)
				{
					LM = ACM.Add(RadarUtils.GetResStr("d_edMarkMeasure"),
					  new EventHandler(CMAddMeasure), this, "MeasuresRoot", Color.White);
					MeasureWasAdded = true;
				}
			}
			if (ItemsType == TItemsType.itMeasure)
			{
			   ACM.AddSeparator();
			   LM = ACM.Add(RadarUtils.GetResStr("d_edUnmarkField"),
				    new EventHandler(CMRemoveMeasure), this, "delgroup", Color.White);

			}
			if (ItemsType == TItemsType.itCalcMeasure)
			{
				ACM.AddSeparator();
				LM = ACM.Add(RadarUtils.GetResStr("d_edRemoveMeasure"),
					 new EventHandler(CMRemoveMeasure), this, "delgroup", Color.White);
			}

			// A separator is needed only when a "mark measure" entry sits above, the item has no
			// arrows, and it is neither a measure nor a date-time column.
			bool ShowMenuSeparator =
					MeasureWasAdded && !ArrowPresent
					   && ItemsType != TItemsType.itMeasure &&
						  !ItemIsTimeDimension;


			// Plain unmapped columns get a submenu with one entry per existing dimension plus an
			// entry to create a new one.
			if (ItemsType == TItemsType.itNone && !ItemIsTimeDimension)
			{
				if (ShowMenuSeparator)
				{
					ACM.AddSeparator();
				}
				ToolStripMenuItem LH = ACM.Add(RadarUtils.GetResStr("d_edMarkHierarchyIn"),
					   null, this, null, Color.White);
				foreach (TCubeDimension LD in _CubeEditor.Cube.Dimensions)
				{
					LM = ACM.AddDrop(LH, LD.DisplayName,
						 new EventHandler(CMAddHierToOLDDim), LD,
						 "FolderDimen", Color.White);
					
				}
				// The separator goes between the existing dimensions and the "new dimension" entry
				// only when there are any dimensions.
				if (_CubeEditor.Cube.Dimensions.Count > 0)
					LH.DropDown.Items.Add(new ToolStripSeparator());
				LM = ACM.AddDrop(LH, RadarUtils.GetResStr("d_edCreateInNewDim"),
				  new EventHandler(CMAddHierToNewDim), this,
				  "NewDocument", Color.White);
			}


			if (ItemIsTimeDimension && Hierarchy == null)
			{
				if (ShowMenuSeparator)
				{
					ACM.AddSeparator();
				}
				ToolStripMenuItem LH = ACM.Add(RadarUtils.GetResStr("d_edMarkHierarchyIn"),
					   null, this, null, Color.White);
				foreach (TCubeDimension LD in _CubeEditor.Cube.Dimensions)
				{
                    LM = ACM.AddDrop(LH, LD.DisplayName,
						     new EventHandler(CMAddHierTIMEToOLDDim), LD,
						        "FolderDimen", Color.White);
					// Dimensions that already hold a date-time hierarchy are shown but disabled.
					LM.Enabled =
					 !_CubeEditor.Manager.AlreadyPresentDateTime(LD);
				}
				if (_CubeEditor.Cube.Dimensions.Count > 0)
					LH.DropDown.Items.Add(new ToolStripSeparator());
				LM = ACM.AddDrop(LH, RadarUtils.GetResStr("d_edCreateInNewDim"),
				  new EventHandler(CMAddHierTIMEToNewDim), this,
				   "NewDocument", Color.White);
			}
			// Calculated hierarchies get a "remove" caption and the others an "unmark" caption,
			// but both run CMRemoveHierarchy.
			if ((ItemsType == TItemsType.itHierAttribute ||
				   ItemsType == TItemsType.itHierParendChild ||
				     ItemsType == TItemsType.itUDDateTime ||
					    ItemsType == TItemsType.itCalcHierarchy) &&
						  Hierarchy != null)
			{
				if (ShowMenuSeparator)
				{
					ACM.AddSeparator();
				}
				if (ItemsType == TItemsType.itCalcHierarchy)
				{
					LM = ACM.Add(RadarUtils.GetResStr("d_edRemoveHierarchy"),
					  new EventHandler(CMRemoveHierarchy), this,
					   "delgroup", Color.White);
				}
				else
				LM = ACM.Add(RadarUtils.GetResStr("d_edUnmarkField"),
				  new EventHandler(CMRemoveHierarchy), this,
				   "delgroup", Color.White);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TRadarListItem_MouseDoubleClick(object sender, EventArgs e)
		{
			
		}

		public event TEventDrawRadarListItem OnDrawItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { lock (this) _OnDrawItem = (TEventDrawRadarListItem)Delegate.Combine(_OnDrawItem, value); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { lock (this) _OnDrawItem = (TEventDrawRadarListItem)Delegate.Remove(_OnDrawItem, value); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics G = e.Graphics;
			Rectangle R = new Rectangle(0, 0, Width, Height);

			if (Enabled)
			{
				G.FillRectangle(new SolidBrush(Color.White), R);
			}
			else
			{
				G.FillRectangle(new SolidBrush(Color.LightGray), R);
			}
			if (Image != null)
			{
				G.DrawImage(Image, new Point(2, 2));
			}
			// The first 20 pixels are kept for the icon, the same gutter that GetPreferredSize
			// adds to the text width.
			Rectangle S = TCommon.RectangleLTRB(20, 0, Width, Height);
			StringFormat SF = new StringFormat(StringFormat.GenericTypographic);
			SF.FormatFlags = StringFormatFlags.NoWrap;
			SF.Alignment = StringAlignment.Near;
			SF.LineAlignment = StringAlignment.Center;
			G.DrawString(Text, this.Font,
			  DrawCaches.GetBrush(this.ForeColor), S, SF);
			Pen P;
			if (_CubeEditor != null && _CubeEditor.CubeTables != null
				&&
			    object.ReferenceEquals(_CubeEditor.CubeTables.FocusedListItem, this))
			{
				P = DrawCaches.GetPen(Color.Blue);
				P.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				// The frame takes its width from the list, not the item, so it spans the row. One
				// pixel is taken off the height to keep the bottom edge inside the item.
				R = new Rectangle(0, 0, _RadarList.Width - 5, Height);
				R.Height -= 1;
				e.Graphics.DrawRectangle(P, R);
			}
			if (_OnDrawItem != null)
			{
				TEventDrawRadarListItemArgs args =
				  new TEventDrawRadarListItemArgs(this);
				_OnDrawItem(this, args);
			}
			TRadarList LRL = this.Parent as TRadarList;
			TCubeTable LCT = null;
			if (LRL != null)
			{
				LCT = CubeTable;
			}
			// Anchors are placed in the cube table's coordinates. With a table Top of 100, a list
			// parent Top of 30 and an item Top of 42, R.Y becomes 172, and the rectangle spans the
			// full table width.
			if (Anchors.Count > 0)
			{
				R = new Rectangle(0, 0, Width, Height);

				R.Y += LCT.Top + LRL.Parent.Top + Top;
				R.X = LCT.Left;
				R.Width = LCT.Right - LCT.Left;
				R.Height = Height;

				TRectUsial Place = new TRectUsial(R);
				for (int i = 0; i < Anchors.Count; i++)
				{
					Anchors[i].SetPlace(Place);
				}
			}
		}

		public GenericDataColumn DataColumn { [MethodImpl(MethodImplOptions.NoInlining)] get { return _DataColumn; } }

		internal TCubeTable CubeTable { [MethodImpl(MethodImplOptions.NoInlining)] get { return _CubeTable; } }

		/// <summary>
		/// Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TRadarListItem()
		{
			Init("label");
		}

		/// <summary>
		/// Field initializers run before any constructor body, so Init and SetTypeAsDataColumn can
		/// already use this set.
		/// </summary>
		protected TrsBITypeSet _BIMembersTypeSet = TDefMembers.GetDefaultSet();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TRadarListItem(TCubeEditor ACubeEditor, TRadarList ARL,
		   GenericDataColumn ADC, TCubeTable ACubeTable)
			: this()
		{
			// Makes the panel selectable so it can take focus and receive Up/Down keys.
			SetStyle(ControlStyles.Selectable, true);
			_CubeEditor = ACubeEditor;
			_RadarList = ARL;
			_DataColumn = ADC;
			_CubeTable = ACubeTable;
			Tag = ADC;
			OnEventMouseItemDown +=
			   new TEventMouseItemDown(ACubeTable.MouseItemDown);
			// Must come after _DataColumn and _CubeTable are assigned, because it reads both of
			// them.
			SetTypeAsDataColumn();
			MouseEnter += new EventHandler(_Label_MouseEnter);
			MouseLeave += new EventHandler(_Label_MouseLeave);
			MouseMove += new System.Windows.Forms.MouseEventHandler(this.TRadarListItem_MouseMove);
			MouseDown += new MouseEventHandler(_Label_MouseClick);
			_Button.Paint += new PaintEventHandler(_Button_Paint);
			ParentChanged += new EventHandler(TRadarListItem_ParentChanged);
			DoubleClick += new EventHandler(TRadarListItem_MouseDoubleClick);
		}

		public bool DateTimeEmulator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _DateTimeEmulator; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetTypeAsDataColumn()
		{
			if (_Hierarchy != null)
			{
				_Hierarchy.BIMembersType = TBIMembersType.ltNone;
			}
			_BIMembersTypeSet.Clear();
			if (_DataColumn != null)
			{
				Init(_DataColumn.ColumnName);
				if (_DataColumn.DataType == typeof(DateTime))
				{
					ItemsType = TItemsType.itUDDateTime;
					TCubeEditorTool.ResetDefaultBIMembers(ref _BIMembersTypeSet);
				}
				else
				{
					ItemsType = TItemsType.itNone;
				}
			}
			else
			{
				// With no column, the caption comes from the cube table's name.
				Init(_CubeTable.TableName);
			}

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Size GetPreferredSize(Size proposedSize)
		{
			Size S = base.GetPreferredSize(proposedSize);
			Graphics G = CreateGraphics();
			Size T = G.MeasureString(Text, this.Font).ToSize();
			T.Width += 20;
			if (_Button.Parent != null)
			{
				T.Width += _Button.Width;
			}
			T.Height = Math.Max(T.Height, 21);
			S.Width = Math.Max(S.Width, T.Width);
			S.Height = Math.Max(S.Height, T.Height);
			MinimumSize = S;
			return S;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _Button_Paint(object sender, PaintEventArgs e)
		{
			// Draws ".." centered horizontally at the top of the button.
			StringFormat SF = StringFormat.GenericTypographic;
			SF.Alignment = StringAlignment.Center;
			SF.LineAlignment = StringAlignment.Near;
			e.Graphics.DrawString("..", this.Font,
			  Brushes.Black, e.ClipRectangle, SF);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TRadarListItem_ParentChanged(object sender, EventArgs e)
		{
			if (Parent != null)
			{
				// Assumes the item was just added as the parent's last control. The third control
				// added gets Index 2.
				_Index = this.Parent.Controls.Count - 1;

			}
		}


		public Image Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Image; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Image = value; }
		}



		[Browsable(true)]
		public override string Text
		{
			// The column name wins, then the display name of a calculated hierarchy or measure,
			// then _Text. With a column set, assigning Text does not change what is shown.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_DataColumn != null)
				{
					return _DataColumn.ColumnName;
				}
				else
				{
					if (_Hierarchy != null && _Hierarchy.CalculatedByRows)
					{
						return _Hierarchy.DisplayName;
					}
					if (_Measure != null && _Measure.CalculatedByRows)
					{
						return _Measure.DisplayName;
					}
				}
				return _Text;

			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Text = value; }
		}

		/// <summary>
		/// The setter points the new collection back at this item.
		/// </summary>
		public TAnchorCollection Anchors { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Anchors; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Anchors = value; _Anchors._ListItem = this; } }

		/// <summary>
		///  Purpose of TRadarITem depending on set properties of 
		///    TCubeHierarchy/TCubeMeasure/TGenericDataColumn
		/// </summary>
		[Browsable(false)]
		public TItemsType ItemsType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_Measure != null)
				{
					if (_Measure.CalculatedByRows)
					{
						return TItemsType.itCalcMeasure;
					}
					return TItemsType.itMeasure;
				}
				if (_DataColumn != null && _DataColumn.DataType == typeof(DateTime))
				{
					return TItemsType.itUDDateTime;
				}
				if (_DateTimeEmulator)
				{
					return TItemsType.itUDDateTime;
				}
				if (_Hierarchy != null)
				{
					if (
						_Hierarchy.CalculatedByRows && 
						   _Hierarchy.BIMembersType == TBIMembersType.ltNone
						)
					{
						return TItemsType.itCalcHierarchy;
					}
					if (_Hierarchy.Origin == THierarchyOrigin.hoAttribute)
					{
						return TItemsType.itHierAttribute;
					}
					if (_Hierarchy.Origin == THierarchyOrigin.hoParentChild)
					{
						return TItemsType.itHierParendChild;
					}
				}
				return TItemsType.itNone;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_DataColumn != null)
				{
					switch (value)
					{
						case TItemsType.itNone:
							{
								// An unmapped column hides the date-time button and gets an icon
								// for its data type.
								DateTimeButton = false;
								Type LType = _DataColumn.DataType;
								if (Info.IsDateTime(LType))
								{
									_Image = TCommon.GetResBitmap("Control_TimerDIS");
								}
								else
								{
									if (Info.IsString(LType))
									{
										_Image = TCommon.GetResBitmap("IsString");
									}
									else
									{
										if (Info.IsNumeric(LType))
										{
											_Image = TCommon.GetResBitmap("IsNumeric");
										}
										else
										{
											if (LType == typeof(bool))
											{
												_Image = TCommon.GetResBitmap("IsBool");
											}
											else
											{
												if (LType == typeof(Byte[]))
												{
													_Image = TCommon.GetResBitmap("IsBLOB");
												}
												else
												{
													_Image = TCommon.GetResBitmap("hoEmpty");
												}
											}
										}
									}
								}
								break;
							}
						case TItemsType.itHierAttribute:
						case TItemsType.itHierParendChild:
						case TItemsType.itUserDefined:
						case TItemsType.itUDDateTime:
							{
								// With a hierarchy, the icon shows its kind. Without one, a
								// placeholder is used, disabled timer for DateTime columns and
								// empty for others.
								if (_Hierarchy != null)
								{
									switch (value)
									{
										case TItemsType.itHierAttribute:
											_Image = TCommon.GetResBitmap("hoAttribute");
											break;
										case SydeMex.CyriTia.Web.Design.TItemsType.itUDDateTime:
											_Image = TCommon.GetResBitmap("Control_Timer");
											break;
										case TItemsType.itHierParendChild:
											_Image = TCommon.GetResBitmap("hoParentChild");
											break;
										case TItemsType.itUserDefined:
											_Image = TCommon.GetResBitmap("hoUserDefined");
											break;
										default:
											_Image = TCommon.GetResBitmap("hoAttribute");
											break;
									}
								}
								else
								{
									if (_DataColumn.DataType == typeof(DateTime))
									{
										_Image = TCommon.GetResBitmap("Control_TimerDIS");
									}
									else
									{
										_Image = TCommon.GetResBitmap("hoEmpty");
									}
								}
								break;
							}
						case TItemsType.itMeasure:
							{
								_Image = TCommon.GetResBitmap("MeasuresRoot");
								break;
							}
					}
					if (_Image != null)
					{
						(_Image as Bitmap).MakeTransparent();
					}
				}
				else
				{
					// Without a column only calculated items change the icon. Any other value, and
					// calculated values on a column item, keep the previous image.
					switch (value)
					{
						case TItemsType.itCalcMeasure:
							{
								_Image = TCommon.GetResBitmap("CalcMeasure");
								break;
							}
						case TItemsType.itCalcHierarchy:
							{
								_Image = TCommon.GetResBitmap("CalcHierarchy");
								break;
							}
					}
					if (_Image != null)
					{
						(_Image as Bitmap).MakeTransparent();
					}
				}
			}
		}

		/// <summary>
		/// Null when the item is not inside a TRadarList.
		/// </summary>
		internal TRadarList ListView { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.Parent as TRadarList; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddAnchor(TAnchor tAnchor)
		{
			// The anchor is registered both here and on the cube table two parents above the list.
			_Anchors.Add(tAnchor);
			(ListView.Parent.Parent as TCubeTable).Anchors.Add(tAnchor);
			TArrowClose AC = tAnchor.ArrowClose;
		}

		public event TEventMouseItemDown OnEventMouseItemDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { lock (this) _OnEventMouseItemDown = (TEventMouseItemDown)Delegate.Combine(_OnEventMouseItemDown, value); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { lock (this) _OnEventMouseItemDown = (TEventMouseItemDown)Delegate.Remove(_OnEventMouseItemDown, value); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsParentChild()
		{
			foreach (TAnchor LC in Anchors)
			{
				TArrow LArrow = _CubeEditor.CubeTables.Arrows.GetArrowByAnchor(LC);
				if (object.ReferenceEquals(LArrow.Anchor1, LC))
				{
					if (object.ReferenceEquals(LArrow.Anchor2._ListItem, LC._ListItem))
						return true;
				}
				if (object.ReferenceEquals(LArrow.Anchor2, LC))
				{
					if (object.ReferenceEquals(LArrow.Anchor1._ListItem, LC._ListItem))
						return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveSelf()
		{
			if (_Hierarchy != null && !_Hierarchy.CalculatedByRows)
				return;
			if (_Measure != null && !_Measure.CalculatedByRows)
				return;
			_CubeTable.Remove(this);
		}
	}
}
