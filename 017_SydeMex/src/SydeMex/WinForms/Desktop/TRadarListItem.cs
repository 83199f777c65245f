/*
 * A panel control that shows one data column of a cube table, or the table's own name, in the cube
 * editor and lets the user bind it to a measure or to a hierarchy of a cube dimension. The binding
 * is kept in _Hierarchy or FMeasure. ItemsType is worked out again from that binding and the
 * column's data type on every read, and assigning it only picks the icon. Mouse and context-menu
 * handlers pass the user's choice to the editor's Manager, store the hierarchy or measure it
 * returns, and then make this item the focused item of CubeTables. Date columns get a ".." button
 * that opens a BI member editor, whose callbacks rebuild the date hierarchy, and every repaint
 * moves the anchors of arrows drawn between tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Desktop
{
    class TRadarListItem : Panel
    {
        #region Fields

        /// <summary>
        /// Set only by the four-argument constructor. The handlers reach the Manager, CubeTables,
        /// Cube and the editor tree through this field.
        /// </summary>
        private TCubeEditor FCubeEditor;
        /// <summary>
        /// A new button is created on every Init call. It is added to the panel only if the column
        /// is already known to be DateTime at that moment, so other items never show it even when
        /// DateTimeButton is set.
        /// </summary>
        protected Button _Button;

        protected bool _DateTimeEmulator = false;

        protected TCubeHierarchy _Hierarchy;
        private TCubeMeasure FMeasure;
        private int FIndex = 0;
        /// <summary>
        /// Holds the back color saved by label_MouseEnter before it darkens the item, and
        /// label_MouseLeave puts it back.
        /// </summary>
        private Color FGradientColor;
        private ToolTip FToolTip;
        private TEventDrawRadarListItem FOnDrawItem;
        private Image FImage;
        internal TRadarList _RadarList;
        /// <summary>
        /// Starts as the default member set. SetDColumn and the ".." button clear it and fill it
        /// again before the BI editor reads it.
        /// </summary>
        protected TrsBITypeSet _BIMembersTypeSet = TDefMembers.GetDefaultSet();
        private GenericDataColumn FDataColumn;
        private TCubeTable FCubeTable;
        /// <summary>
        /// Fallback caption that the Text getter returns when there is no column and no calculated
        /// binding.
        /// </summary>
        private string FText = null;
        private TAnchorCollection FAnchors;
        private TEventMouseItemDown FOnEventMouseItemDown;

        public override string ToString()
        {
            return string.Format("Text={0} ItemType={1}", this.Text, this.ItemsType.ToString());
        }

        public TCubeEditor CubeEditor
        {
            get { return this.FCubeEditor; }
        }

        internal TrsBITypeSet BIMembersTypeSet
        {
            get { return _BIMembersTypeSet; }
            set { _BIMembersTypeSet = value; }
        }

        public TCubeHierarchy Hierarchy
        {
            get { return _Hierarchy; }
            // Assigning a hierarchy drops any measure binding first. The ItemsType assignments
            // below only choose the icon, because the getter works out the type itself. The checks
            // run in this order: a DateTime column comes first, then calculated hierarchies, then
            // parent-child, which needs both IDField and ParentField to be non-empty.
            set
            {
                FMeasure = null;
                _Hierarchy = value;
                if (value != null)
                {
                    this.CubeEditor.SetTooltip(this, value.Description);
                    // A date column always ends up as itUDDateTime with its ".." button shown,
                    // whatever kind of hierarchy was assigned.
                    if (FDataColumn != null && FDataColumn.DataType == typeof(DateTime))
                    {
                        this.ItemsType = TItemsType.itUDDateTime;
                        this.DateTimeButton = true;
                    }
                    else
                    {
                        if (value.CalculatedByRows)
                        {
                            this.ItemsType = TItemsType.itCalcHierarchy;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(_Hierarchy.IDField) && !string.IsNullOrEmpty(_Hierarchy.ParentField))
                            {
                                this.ItemsType = TItemsType.itHierParendChild;
                            }
                            else
                            {
                                this.ItemsType = TItemsType.itHierAttribute;
                            }
                        }
                    }
                }
                else
                {
                    // A null hierarchy resets the icon through the itNone branch, which also hides
                    // the date button when there is a column.
                    this.ItemsType = TItemsType.itNone;
                }
            }
        }

        internal bool ArrowPresent
        {
            get { return this.Anchors.Count > 0; }
        }

        /// <summary>
        /// Returns true when any anchor of this item has the given ArrowClose value, and false at
        /// once when there are no anchors.
        /// </summary>
        internal bool ArrowClosePresent(TArrowClose Aparam)
        {
            if (!ArrowPresent)
            {
                return false;
            }
            foreach (TAnchor q in this.Anchors)
            {
                if (q.ArrowClose == Aparam)
                {
                    return true;
                }
            }
            return false;
        }

        public TCubeMeasure Measure
        {
            get { return FMeasure; }
            // Mirrors the Hierarchy setter: it clears the hierarchy, sets the tooltip and picks
            // the measure or calculated-measure icon.
            set
            {
                FMeasure = value;
                _Hierarchy = null;
                if (value != null)
                {
                    this.CubeEditor.SetTooltip(this, value.Description);
                    if (value.CalculatedByRows)
                    {
                        this.ItemsType = TItemsType.itCalcMeasure;
                    }
                    else
                    {
                        this.ItemsType = TItemsType.itMeasure;
                    }
                }
                else
                {
                    this.ItemsType = TItemsType.itNone;
                }
            }
        }

        public object Data
        {
            // The hierarchy is returned ahead of the measure if both fields are set, because
            // CMAddMeasure writes FMeasure without clearing _Hierarchy.
            get { if (_Hierarchy != null) return _Hierarchy; else if (FMeasure != null) return FMeasure; else return null; }
        }

        /// <summary>
        /// Only clears the two fields. The icon, the tooltip and the button keep whatever state
        /// they had until ItemsType is assigned again.
        /// </summary>
        public void DataReset()
        {
            this._Hierarchy = null;
            this.FMeasure = null;
        }

        public int Index
        {
            get { return FIndex; }
        }

        internal bool IsPrimaryKey
        {
            get
            {
                // True only when the column belongs to a table and is one of that table's primary
                // key columns. Any missing link returns false instead of throwing.
                if (FDataColumn != null && FDataColumn.Table != null && FDataColumn.Table.PrimaryKey.Contains(FDataColumn))
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region init

        /// <summary>
        /// Runs twice for a fully built item: once from the parameterless constructor with "label",
        /// then from SetDColumn with the real caption.
        /// </summary>
        private void Init(string HText)
        {
            this.SuspendLayout();
            this.AutoSize = true;
            this.AllowDrop = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            this.BorderStyle = BorderStyle.None;


            _Button = new Button();
            _Button.Visible = false;
            _Button.Dock = DockStyle.Right;
            _Button.Size = new Size(16, 16);
            _Button.MinimumSize = _Button.Size;
            _Button.Text = "..";
            // On the first call FDataColumn is still null, so only the button created in the
            // second Init can be parented and wired to the click handler.
            if (FDataColumn != null && FDataColumn.DataType == typeof(DateTime))
            {
                _Button.Parent = this;
                _Button.BringToFront();
                _Button.Click += new EventHandler(_Button_Click);
            }

            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);

            this.TabIndex = 0;
            this.FText = HText;
            // Layout is suspended while size mode, margin and padding change, then forced once, so
            // AutoSize measures the finished control.
            this.ResumeLayout(false);
            this.PerformLayout();

            // Each Init starts with a new, empty anchor collection that belongs to this item.
            FAnchors = new TAnchorCollection(this);
        }

        public bool DateTimeButton
        {
            get { return this._Button.Visible; }
            set { this._Button.Visible = value; }
        }

        /// <summary>
        /// Rebuilds _BIMembersTypeSet from the date hierarchies that already exist for this column,
        /// then opens the BI editor with three callbacks that turn the user's choice into
        /// hierarchies.
        /// </summary>
        protected void _Button_Click(object sender, EventArgs e)
        {
            _BIMembersTypeSet.Clear();
            bool unknownDate = true;

            if (Hierarchy != null)
            {
                TCubeDimension dim = Hierarchy.Dimension;

                // Only the top-level nodes of the editor tree are searched, for the one whose Tag
                // is this hierarchy's dimension. If the dimension is null, nothing matches.
                TCubeEditorTreeItem dimNode = this.FCubeEditor.CubeEditorTree.Nodes.Cast<TreeNode>()
                    .OfType<TCubeEditorTreeItem>().FirstOrDefault(x => dim != null && x.Tag is TCubeDimension && (TCubeDimension)x.Tag == dim);

                if (dimNode != null) // если HierDimen есть
                {
                    foreach (var node in dimNode.Nodes)
                    {
                        TCubeHierarchy hier = (node as TreeNode).Tag as TCubeHierarchy;
                        // A sibling counts as an existing date level when it reads the same table
                        // and display field, is an attribute hierarchy and has a BI member type.
                        // Each one adds its own member entry to the set.
                        if (hier != null
                            && hier.FDataTable == Hierarchy.FDataTable
                            && hier.FDisplayField == Hierarchy.FDisplayField
                            && hier.Origin == THierarchyOrigin.hoAttribute
                            && hier.BIMembersType != TBIMembersType.ltNone)
                        {
                            // The format string is copied onto the entry returned by
                            // FindByBIMember so that the editor shows each level's format.
                            TMemberData newMemberData = TDefMembers.FindByBIMember(hier.BIMembersType);// и создадим свой экземпляр
                            newMemberData.FormatString = hier.FormatString;//добавляем для отображения формата

                            _BIMembersTypeSet.AddMemberData(newMemberData);
                        }
                        // A placeholder hierarchy (hoUnknown) for the same display field means the
                        // date was configured before, so the default list is not forced in.
                        if ((hier != null && hier.FDisplayField == Hierarchy.FDisplayField)
                            && hier.Origin == THierarchyOrigin.hoUnknown)
                        {
                            unknownDate = false;
                        }
                    }
                }
            }
            // здесь делаем дефолтный список если у оригинального хирархи и эквивалентных нет элементов добавляемой ии ту же таблицу
            if (_BIMembersTypeSet.Count == 0 && unknownDate)
            {
                TCubeEditorTool.ResetDefaultBIMembers(ref _BIMembersTypeSet);
            }

            rsCubeEditBIList editor = new rsCubeEditBIList(this);
            // HierExist tells the editor whether this column already has a hierarchy bound.
            editor.HierExist = _Hierarchy != null;
            editor.OnBIChanged += new TEventBIChanged(editor_OnBIChanged);
            editor.OnOkPressed += new TEventBIChanged(editor_OnOkPressed);
            editor.OnResetClick += new TEventBIChanged(editor_OnResetClick);
            editor.ShowEditor();
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            // The focused item keeps its own background, so hovering darkens only items that are
            // not focused, by 80 through ColorBrightDown.
            if (this.FCubeEditor.CubeTables.FocusedListItem != this)
            {
                this.FGradientColor = this.BackColor;
                this.BackColor = SydeMex.Common.TCommon.ColorBrightDown(this.BackColor, 80);
            }
            // Shows status help for this item on enter. MouseLeave clears it by passing null.
            this.CubeEditor.RefreshStatusHelp(this, null);
        }

        private void label_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            // base.BackColor is set directly to the color saved by the last darkening on enter.
            base.BackColor = this.FGradientColor;
            this.FCubeEditor.RefreshStatusHelp(null, null);
        }

        /// <summary>
        /// Does four things in order: it tells the cube table about the click, opens the menu on
        /// right click, selects the matching tree node on a single left click, and opens the BI
        /// editor on a left double click of a date item. After that it always starts a drag.
        /// </summary>
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            // The subscriber is the cube table's MouseItemDown, wired in the constructor, and it
            // receives this item together with its list.
            if (FOnEventMouseItemDown != null)
            {
                TEventMouseItemDownArgs args = new TEventMouseItemDownArgs(this, this._RadarList);
                this.FOnEventMouseItemDown(this, args);
            }

            if (e.Button == MouseButtons.Right)
            {
                TContextMenu contextMenuForLabel = new TContextMenu();
                this.CreateContextMenu(contextMenuForLabel);
                contextMenuForLabel.Show(System.Windows.Forms.Control.MousePosition);
            }
            if (e.Clicks == 1)
            {
                if (e.Button == MouseButtons.Left)//добавлено при исправлении дефекта 700
                {
                    // Data may be null for an unbound item, and ShowNodeWithData is called with
                    // whatever value it has.
                    this.FCubeEditor.ShowNodeWithData(this.Data);
                }
            }

            if (e.Clicks == 2)
            {
                // A double click only opens the editor when the item is already bound, because the
                // callbacks read Hierarchy.Dimension.
                if (e.Button == MouseButtons.Left && ItemsType == TItemsType.itUDDateTime)
                {
                    if (this.Data != null)
                    {
                        rsCubeEditBIList editor = new rsCubeEditBIList(this);
                        editor.HierExist = _Hierarchy != null;
                        editor.OnBIChanged += new TEventBIChanged(editor_OnBIChanged);
                        editor.OnOkPressed += new TEventBIChanged(editor_OnOkPressed);
                        editor.OnResetClick += new TEventBIChanged(editor_OnResetClick);
                        editor.ShowEditor();
                    }
                }
            }

            // The item takes focus before the drag. DoDragDrop does not return until the drop
            // finishes or is cancelled, and the item itself is the dragged data.
            this.Focus();
            DoDragDrop(this, DragDropEffects.All);
        }

        /// <summary>
        /// обработчик выхода из BI редактора после нажатия Reset в диалоговом окне
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Args"></param>
        private void editor_OnResetClick(object Sender, TEventBIChangedArgs Args)
        {
            // Finds or creates the placeholder hierarchy (origin hoUnknown, named after the
            // column) in the current dimension. It then rebuilds the date hierarchy and makes the
            // placeholder's children every BI member hierarchy of the resulting dimension.
            var curDim = Hierarchy.Dimension;
            // выясним есть ли у нас Emulator и создаём если не было
            TCubeHierarchy curEmulator = null;
            foreach (var item in _Hierarchy.Dimension.Hierarchies)
            {
                // The placeholder is matched by display name, so ColumnText has to give the same
                // string each time for the match to work.
                if (item.DisplayName == this.ColumnText && item.Origin == THierarchyOrigin.hoUnknown)
                {
                    curEmulator = item;
                    break;
                }
            }
            // If no placeholder exists yet, one is created, initialised with the dimension and
            // added to it, so later resets and button clicks can find it.
            if (curEmulator == null)
            {
                curEmulator = new TCubeHierarchy();
                curEmulator.Init(_Hierarchy.Dimension);
                curEmulator.FDisplayName = ColumnText;
                curEmulator.Origin = THierarchyOrigin.hoUnknown;
                _Hierarchy.Dimension.Hierarchies.Add(curEmulator);
            }
            // у нас должен быть не пустой список членов ДВ
            // создадим под него новую ДВ для текущего эмуляторра
            Hierarchy = FCubeEditor.Manager.AddHierDateTimeAGAIN(this, new TManagerArgs(this, curDim));
            // заберём список у новорожденной ДВ
            curEmulator.ChildrenList.Clear();
            // This runs after Hierarchy has been replaced through the setter, so
            // _Hierarchy.Dimension is the dimension of the newly built hierarchy. Every hierarchy
            // there that has a BI member type goes into the placeholder's ChildrenList.
            foreach (TCubeHierarchy item in _Hierarchy.Dimension.Hierarchies)
            {
                if (item.BIMembersType != TBIMembersType.ltNone)
                {
                    curEmulator.ChildrenList.Add(item);// и сунем его в эмулятор
                }
            }
            // и привяжем нашу RadarListItem к эмуляторрррру
            FCubeEditor.Manager.AfterManaring(this, new TEventAfterManageringArgs());
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        /// <summary>
        /// The column name when a column is bound, otherwise Text. It gives the name used to find
        /// the placeholder hierarchy.
        /// </summary>
        private string ColumnText
        {
            get
            {
                if (FDataColumn != null)
                {
                    return FDataColumn.ColumnName;
                }
                return Text;
            }
        }

        /// <summary>
        /// Asks the Manager to rebuild the date hierarchy from the edited member set. If the result
        /// is one of the current hierarchy's children, the current binding is kept.
        /// </summary>
        private void editor_OnOkPressed(object Sender, TEventBIChangedArgs Args)
        {
            var curDim = Hierarchy.Dimension;
            var creatingH = FCubeEditor.Manager.AddHierDateTimeAGAIN(this, new TManagerArgs(this, curDim));
            // Example: the current hierarchy lists the new Year level in its ChildrenList, so
            // creatingH is set back to Hierarchy and the check below skips reassignment.
            if (creatingH != null && Hierarchy != null && creatingH.BIMembersType != TBIMembersType.ltNone && Hierarchy.ChildrenList.Contains(creatingH))
            {
                creatingH = Hierarchy;
            }
            // Assigning only on change stops the setter from running again, which would redo the
            // tooltip and the icon.
            if (Hierarchy != creatingH)
            {
                Hierarchy = creatingH;
            }
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        /// <summary>
        /// Same steps as the OK handler, run each time the member selection changes while the
        /// editor is open.
        /// </summary>
        private void editor_OnBIChanged(object Sender, TEventBIChangedArgs Args)
        {
            var curDim = Hierarchy.Dimension;
            var creatingH = FCubeEditor.Manager.AddHierDateTimeAGAIN(this, new TManagerArgs(this, curDim));
            if (creatingH != null && Hierarchy != null && creatingH.BIMembersType != TBIMembersType.ltNone && Hierarchy.ChildrenList.Contains(creatingH))
            {
                creatingH = Hierarchy;
            }
            if (Hierarchy != creatingH)
            {
                Hierarchy = creatingH;
            }
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        #endregion

        #region Divers

        /// <summary>
        /// Обрабатыват нажатия клавиатуры при помощи стрелок изменяет текущий элемент списка.
        /// </summary>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            // Up and Down count as input keys so that they reach OnKeyDown instead of being used
            // by the form for focus movement.
            if (TCommon.PresentParam(keyData, Keys.Up)
             || TCommon.PresentParam(keyData, Keys.Down))
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Moves focus to the next or previous item by Index and stops at the ends. For example, Up
        /// on Index 0 just focuses the same item again.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            TCubeTables curTables = this.FCubeEditor.CubeTables;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (this.Index > 0)
                    {
                        curTables.FocusedListItem = _RadarList.Item(this.Index - 1);
                    }
                    curTables.FocusedListItem.Focus();
                    break;

                case Keys.Down:
                    if (this.Index < _RadarList.ItemsCount - 1)
                    {
                        curTables.FocusedListItem = _RadarList.Item(this.Index + 1);
                    }
                    curTables.FocusedListItem.Focus();
                    break;
            }
            // The whole list and its children are invalidated, so the dashed focus frame
            // disappears from the old item and is drawn on the new one.
            this._RadarList.Invalidate(true);
        }

        /// <summary>
        /// Метод добавляющий поле как метку
        /// </summary>
        internal void CMAddMeasure(object sender, EventArgs e)
        {
            // Writes FMeasure directly instead of going through the Measure setter, so only the
            // icon is refreshed here.
            this.FMeasure = this.FCubeEditor.Manager.AddMeasure(this, new TManagerArgs(this, null));
            this.ItemsType = TItemsType.itMeasure;
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        /// <summary>
        /// Метод удаляющий поле как метку
        /// </summary>
        internal void CMRemoveMeasure(object sender, EventArgs e)
        {
            // The binding is cleared only if the Manager reports that it removed the measure.
            // Focus moves to this item either way.
            if (FCubeEditor.Manager.RemoveMeasure(this, new TManagerArgs(this, null)))
            {
                this.FMeasure = null;
                this.ItemsType = TItemsType.itNone;
            }
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }
        /// <summary>
        /// Метод добавляющий данные для существующего измерения
        /// </summary>
        internal void CMAddHierToOLDDim(object sender, EventArgs e)
        {
            // The menu entry's Tag holds the target dimension. It was set when CreateContextMenu
            // built the submenu.
            TCubeDimension dim = (sender as ToolStripMenuItem).Tag as TCubeDimension;
            this.Hierarchy = this.FCubeEditor.Manager.AddHierToOLDDim(this, new TManagerArgs(this, dim));
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        /// <summary>
        /// Метод добавляющий данные дл нового измерения
        /// </summary>
        internal void CMAddHierToNewDim(object sender, EventArgs e)
        {
            this.Hierarchy = this.FCubeEditor.Manager.AddHierToNewDim(this, new TManagerArgs(this, null));
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        internal void CMAddHierTIMEToOLDDim(object sender, EventArgs e)
        {
            TCubeDimension dim = (sender as ToolStripMenuItem).Tag as TCubeDimension;
            // Unlike the plain hierarchy case, the date hierarchy gets the column, the cube table
            // and a fresh default member set.
            this.Hierarchy = this.FCubeEditor.Manager.AddHierTIMEToOLDDim(this, new TManagerArgs(this.DataColumn, dim, this, CubeTable, TDefMembers.GetDefaultSet()));
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        internal void CMAddHierTIMEToNewDim(object sender, EventArgs e)
        {
            // Asks for a new dimension first. A null result leaves the item unchanged.
            TCubeDimension dim = this.FCubeEditor.Manager.AddNewDimQuery(this, new TManagerArgs(this, null));
            if (dim == null) return;
            this.Hierarchy = this.FCubeEditor.Manager.AddHierTIMEToOLDDim(this, new TManagerArgs(this, dim));
            this.FCubeEditor.CubeTables.FocusedListItem = this;
        }

        /// <summary>
        /// Removes the bound hierarchy. For a BI date level, it also removes every hierarchy in the
        /// same dimension built on the same table, display field and ID field.
        /// </summary>
        internal void CMRemoveHierarchy(object sender, EventArgs e)
        {
            if (_Hierarchy != null)
            {
                List<TCubeHierarchy> ChildHierarchyList = new List<TCubeHierarchy>();
                TCubeDimension ParentDimension = _Hierarchy.Dimension;

                if (_Hierarchy.BIMembersType != TBIMembersType.ltNone)
                {
                    foreach (TCubeHierarchy item in ParentDimension.Hierarchies)
                    {
                        // The current hierarchy matches itself too, so it is in the list and gets
                        // a second RemoveHierarchy call.
                        if (item.FDataTable == _Hierarchy.FDataTable && item.FDisplayField == _Hierarchy.FDisplayField && item.FIDField == _Hierarchy.FIDField)
                        {
                            ChildHierarchyList.Add(item);
                        }
                    }
                }
                // The list is filled before any removal, so the Manager can change Hierarchies
                // without the loop above still enumerating it.
                this.FCubeEditor.Manager.RemoveHierarchy(this, new TManagerArgs(this, null));
                foreach (TCubeHierarchy itemParentDimenHier in ChildHierarchyList)
                {
                    // RemoveHierarchy works from this item, so _Hierarchy is pointed at each level
                    // in turn. The field is left on the last level removed.
                    this._Hierarchy = itemParentDimenHier;
                    this.FCubeEditor.Manager.RemoveHierarchy(this, new TManagerArgs(this, null));
                }
            }
        }

        /// <summary>
        /// Builds the right-click menu from the column type, the fact table, the current binding
        /// and the existing arrows.
        /// </summary>
        private void CreateContextMenu(TContextMenu contextMenuForLabel)
        {
            var Result = true;
            var AddMarkStatus = false;
            var DateTimeExist = DataColumn != null && DataColumn.DataType == typeof(DateTime);

            // For a date column, ItemsType is assigned here only to refresh the icon. The getter
            // already reports itUDDateTime.
            if (DateTimeExist)
            {
                this.ItemsType = TItemsType.itUDDateTime;
            }

            // The && binds tighter than the ||, so "mark as measure" is offered for non-date
            // columns of the fact table, or for any column while no fact table is set.
            if (!DateTimeExist && this.FCubeEditor.CubeTables.FactTable == this.CubeTable || this.FCubeEditor.CubeTables.FactTable == null)
            {
                // Calculated measures are left out because they are not marked from a column.
                if (this.Measure == null || !this.Measure.CalculatedByRows)// это всё делается если нету таблиц или это таблица фактов
                {
                    contextMenuForLabel.Add(RadarUtils.GetResStr("d_edMarkMeasure"), CMAddMeasure, this, "MeasuresRoot", Color.White);
                    AddMarkStatus = Result;
                }
            }
            if (this.ItemsType == TItemsType.itMeasure)
            {
                contextMenuForLabel.AddSeparator();
                contextMenuForLabel.Add(RadarUtils.GetResStr("d_edUnmarkField"), CMRemoveMeasure, this, "delgroup", Color.White);
            }
            if (ItemsType == TItemsType.itCalcMeasure)
            {
                contextMenuForLabel.AddSeparator();
                contextMenuForLabel.Add(RadarUtils.GetResStr("d_edRemoveMeasure"), CMRemoveMeasure, this, "delgroup", Color.White);
            }

            // The separator appears only after a "mark as measure" entry, on an item with no
            // arrows, not already a measure and not a date column.
            bool putSeparator = AddMarkStatus && ArrowPresent == false && ItemsType != TItemsType.itMeasure && !DateTimeExist;

            // Unbound non-date columns get a submenu listing every cube dimension plus an entry
            // for a new dimension.
            if (ItemsType == TItemsType.itNone
                && !DateTimeExist
               )
            {
                if (putSeparator)
                {
                    contextMenuForLabel.AddSeparator();
                }
                ToolStripMenuItem toolStripMenuItemAddMarkDimensionField = contextMenuForLabel.Add(RadarUtils.GetResStr("d_edMarkHierarchyIn"), null, this, null, Color.White);
                foreach (TCubeDimension item in this.FCubeEditor.Cube.Dimensions)
                {
                    contextMenuForLabel.AddDrop(toolStripMenuItemAddMarkDimensionField, item.DisplayName, CMAddHierToOLDDim, item, "FolderDimen", Color.White);
                }
                if (this.FCubeEditor.Cube.Dimensions.Count > 0)
                {
                    // The separator between the dimensions and the new-dimension entry is added
                    // only when at least one dimension is listed.
                    TPivotManager.AddSeparator(toolStripMenuItemAddMarkDimensionField.DropDown.Items);
                }
                contextMenuForLabel.AddDrop(toolStripMenuItemAddMarkDimensionField, RadarUtils.GetResStr("d_edCreateInNewDim"), CMAddHierToNewDim, this, TCommon.GetResBitmap("NewDocument"), Color.White);
            }
            // Unbound date columns get the same submenu, wired to the date-hierarchy handlers.
            if (DateTimeExist && this._Hierarchy == null)
            {//добавить в пункте Mark как измерение - ЕСЛИ QUERY Режим
                if (putSeparator)
                {
                    contextMenuForLabel.AddSeparator();
                }
                ToolStripMenuItem toolStripMenuItemAddMark = contextMenuForLabel.Add(RadarUtils.GetResStr("d_edMarkHierarchyIn"), null, this, null, Color.White);
                foreach (TCubeDimension item in this.FCubeEditor.Cube.Dimensions)
                {
                    ToolStripMenuItem TSMI =
                    contextMenuForLabel.AddDrop(toolStripMenuItemAddMark, item.DisplayName, CMAddHierTIMEToOLDDim, item, "FolderDimen", Color.White);
                    // A dimension that already holds a date hierarchy is listed but disabled.
                    TSMI.Enabled = !this.FCubeEditor.Manager.AlreadyPresentDateTime(item);
                }
                if (this.FCubeEditor.Cube.Dimensions.Count > 0)
                {
                    TPivotManager.AddSeparator(toolStripMenuItemAddMark.DropDown.Items);
                }
                //зарезервированный пункт создания нового измерения
                contextMenuForLabel.AddDrop(toolStripMenuItemAddMark, RadarUtils.GetResStr("d_edCreateInNewDim"), CMAddHierTIMEToNewDim, this, TCommon.GetResBitmap("NewDocument"), Color.White);
            }

            // Bound hierarchies get a remove entry. Calculated ones are labelled as a removal, and
            // the others as unmarking the field.
            if (ItemsType == TItemsType.itHierAttribute || ItemsType == TItemsType.itHierParendChild
                || ItemsType == TItemsType.itUDDateTime || ItemsType == TItemsType.itCalcHierarchy)
            {
                if (this._Hierarchy != null)
                {
                    if (putSeparator)
                    {
                        contextMenuForLabel.AddSeparator();
                    }
                    if (ItemsType == TItemsType.itCalcHierarchy)
                    {
                        contextMenuForLabel.Add(RadarUtils.GetResStr("d_edRemoveHierarchy"), CMRemoveHierarchy, this, "delgroup", Color.White);
                    }
                    else
                    {
                        contextMenuForLabel.Add(RadarUtils.GetResStr("d_edUnmarkField"), CMRemoveHierarchy, this, "delgroup", Color.White);
                    }
                }
            }
        }

        private void TRadarListItem_OnDoubleClick(object sender, EventArgs e)
        {
            
        }

        public event TEventDrawRadarListItem OnDrawItem
        {
            add { this.FOnDrawItem += value; }
            remove { this.FOnDrawItem -= value; }
        }

        /// <summary>
        /// Перерисовка элемента. Здесь же вычисляется положение привязок
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints the background, the icon, the caption and the focus frame, then calls
            // OnDrawItem subscribers and recomputes anchor positions.
            Graphics dc = e.Graphics;
            Rectangle boundRect = new Rectangle(0, 0, this.Width, this.Height);

            if (this.Enabled)
            {
                // White when enabled and light gray when disabled, filling the whole client area.
                dc.FillRectangle(new SolidBrush(Color.White), boundRect);
            }
            else
            {
                dc.FillRectangle(new SolidBrush(Color.LightGray), boundRect);
            }

            // drawImage
            if (this.Image != null)
            {
                dc.DrawImage(Image, new Point(2, 2));
            }
            // drawText
            Rectangle r = TCommon.RectangleLTRB(20, 0, this.Width, this.Height);
            // The caption starts at x = 20, to the right of the icon drawn at (2,2), and is
            // centred vertically on a single line.
            StringFormat frm = new StringFormat(StringFormat.GenericTypographic);
            frm.FormatFlags = StringFormatFlags.NoWrap;
            frm.Alignment = StringAlignment.Near;
            frm.LineAlignment = StringAlignment.Center;
            dc.DrawString(Text, this.Font, DrawCaches.GetBrush(ForeColor), r, frm);
            // drawRect Focused Item
            if (this.FCubeEditor!=null && this.FCubeEditor.CubeTables != null && this.FCubeEditor.CubeTables.FocusedListItem == this)
            {
                Pen pen = DrawCaches.GetPen(Color.Blue);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                // The frame spans the list's width minus 5 rather than the item's own width, so
                // all focused rows are framed the same width.
                boundRect = new Rectangle(0, 0, this._RadarList.Width - 5, this.Height);
                // Height is reduced by one so that the bottom edge of DrawRectangle falls inside
                // the client area.
                boundRect.Height--;
                e.Graphics.DrawRectangle(pen, boundRect);
            }

            if (FOnDrawItem != null)
            {
                TEventDrawRadarListItemArgs DrawArgs = new TEventDrawRadarListItemArgs(this);
                this.FOnDrawItem(this, DrawArgs);
            }

            // Именно здесь выполняется изменение координат для потомка
            TRadarList LS = this.Parent as TRadarList;
            TCubeTable CubeTable = null;
            if (LS != null) CubeTable = this.CubeTable;

            // Anchors get a rectangle in the cube tables' shared coordinates: the row's vertical
            // position, spanning the full cube table width.
            if (Anchors.Count > 0)
            {
                boundRect = new Rectangle(0, 0, this.Width, this.Height);
                // For example, with CubeTable.Top 100, a list parent at Top 30 and the item at Top
                // 42, Y becomes 172.
                boundRect.Y += CubeTable.Top + LS.Parent.Top + this.Top;
                boundRect.X = CubeTable.Left;
                boundRect.Width = CubeTable.Right - CubeTable.Left;
                boundRect.Height = this.Height;
                TRectUsial U = new TRectUsial(boundRect);

                // Each anchor places itself on that rectangle. Positions are recalculated on every
                // repaint, so arrows follow scrolling and moving tables.
                for (int i = 0; i < Anchors.Count; i++)
                {
                    Anchors[i].SetPlace(U);
                }
            }
        }

        public GenericDataColumn DataColumn
        {
            get { return this.FDataColumn; }
        }

        internal TCubeTable CubeTable
        {
            get { return this.FCubeTable; }
        }

        #endregion

        #region MetaData&Square optimization

        /// <summary>
        /// Designer constructor. It only runs Init with a placeholder caption and wires no
        /// handlers.
        /// </summary>
        public TRadarListItem()
        {
            Init("label");
        }

        /// <summary>
        /// The order matters: the fields are set before SetDColumn so the second Init can see a
        /// date column and attach its button.
        /// </summary>
        public TRadarListItem(TCubeEditor ACubeEditor, TRadarList ARL, GenericDataColumn ADC, TCubeTable ACubeTable) : this()
        {
            // Selectable lets the panel take focus, which the click, keyboard and focus-frame
            // logic depend on.
            this.SetStyle(ControlStyles.Selectable, true);
            FCubeEditor = ACubeEditor;
            _RadarList = ARL;
            FDataColumn = ADC;
            FCubeTable = ACubeTable;

            this.Tag = ADC;

            // The cube table is told about every mouse-down through the OnEventMouseItemDown
            // event.
            this.OnEventMouseItemDown += new TEventMouseItemDown(ACubeTable.MouseItemDown);
            SetDColumn();

            this.MouseEnter += new EventHandler(label_MouseEnter);
            this.MouseLeave += new EventHandler(label_MouseLeave);
            this.MouseMove += new MouseEventHandler(label_MouseMove);
            this.MouseDown += new MouseEventHandler(label_MouseDown);

            // Subscribed after SetDColumn because that call's Init replaces _Button, and an
            // earlier subscription would go to the discarded button.
            _Button.Paint += new PaintEventHandler(_Button_Paint);
            this.ParentChanged += new EventHandler(TRadarListItem_ParentChanged);

            this.DoubleClick += new EventHandler(TRadarListItem_OnDoubleClick);
        }

        public bool DateTimeEmulator
        {
            get { return this._DateTimeEmulator; }
        }

        /// <summary>
        /// Resets the BI state and runs Init again with the final caption: the column name, or the
        /// table name when there is no column.
        /// </summary>
        private void SetDColumn()
        {
            if (_Hierarchy != null)
            {
                // This only changes a hierarchy that is already bound. During construction
                // _Hierarchy is still null.
                _Hierarchy.BIMembersType = TBIMembersType.ltNone;
            }
            _BIMembersTypeSet.Clear();
            if (this.FDataColumn != null)
            {
                Init(this.FDataColumn.ColumnName);
                if (this.FDataColumn.DataType == typeof(DateTime))
                {
                    // Date columns start with the default BI member set, so the editor has members
                    // to show right away.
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
                Init(this.FCubeTable.TableName);
            }
        }

        #endregion

        #region Property Size
        /// <summary>
        /// The width is the caption plus a 20-pixel icon column plus the button width when it is
        /// attached. The height is at least 21. For example, a 60x15 caption gives 80x21, or 96x21
        /// with the 16-pixel button.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size s = base.GetPreferredSize(proposedSize);
            Size text = this.CreateGraphics().MeasureString(Text, this.Font).ToSize();
            text.Width += 20;
            if (_Button.Parent != null)
            {
                text.Width += _Button.Width;
            }
            text.Height = Math.Max(text.Height, 21);

            s.Width = Math.Max(s.Width, text.Width);
            s.Height = Math.Max(s.Height, text.Height);

            // The result also becomes MinimumSize, so GrowAndShrink auto-sizing never makes the
            // item smaller than its caption.
            this.MinimumSize = s;
            return s;
        }

        void _Button_Paint(object sender, PaintEventArgs e)
        {
            StringFormat strFrm = StringFormat.GenericTypographic;
            strFrm.Alignment = StringAlignment.Center;
            strFrm.LineAlignment = StringAlignment.Near;
            // Draws ".." centred at the top of the button's clip area, in the item's font.
            e.Graphics.DrawString("..", this.Font, Brushes.Black, e.ClipRectangle, strFrm);
        }

        /// <summary>
        /// запись индекса
        /// </summary>
        void TRadarListItem_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                // The index is the item's position when it is attached, on the assumption that it
                // was added last. For example, the third item added gets index 2.
                this.FIndex = this.Parent.Controls.Count - 1;
            }
        }

        #endregion

        #region Property

        public Image Image
        {
            get { return this.FImage; }
            set { this.FImage = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            // Precedence: the column name, then the display name of a calculated hierarchy or
            // measure, then FText. Setting Text changes what is shown only when neither of the
            // first two applies.
            get
            {
                if (FDataColumn != null)
                {
                    return FDataColumn.ColumnName;
                }
                else
                {
                    if (this._Hierarchy != null && this._Hierarchy.CalculatedByRows)
                    {
                        return _Hierarchy.DisplayName;
                    }
                    else if (FMeasure != null && FMeasure.CalculatedByRows)
                    {
                        return FMeasure.DisplayName;
                    }
                }
                return FText;
            }
            set
            {
                FText = value;
            }
        }

        public TAnchorCollection Anchors
        {
            get { return FAnchors; }
            // The collection's _ListItem is pointed back at this item whenever a collection is
            // assigned.
            set { FAnchors = value; FAnchors._ListItem = this; }
        }

        [System.ComponentModel.Browsable(false)]
        public TItemsType ItemsType
        {
            // Works out the type from current state: a measure comes first, then a DateTime column
            // or the emulator flag, then the hierarchy's calculated flag and origin. Anything else
            // is itNone.
            get
            {
                if (FMeasure != null)
                {
                    if (FMeasure.CalculatedByRows)
                    {
                        return TItemsType.itCalcMeasure;
                    }
                    else
                    {
                        return TItemsType.itMeasure;
                    }
                }
                else
                {
                    if (FDataColumn != null)
                    {
                        if (FDataColumn.DataType == typeof(DateTime))
                        {
                            return TItemsType.itUDDateTime;
                        }
                    }
                    if (_DateTimeEmulator)
                    {
                        return TItemsType.itUDDateTime;
                    }
                    if (_Hierarchy != null)
                    {
                        if (_Hierarchy.CalculatedByRows && _Hierarchy.BIMembersType == TBIMembersType.ltNone)
                        {
                            return TItemsType.itCalcHierarchy;
                        }
                        else if (_Hierarchy.Origin == THierarchyOrigin.hoAttribute)
                        {
                            return TItemsType.itHierAttribute;
                        }
                        else if (_Hierarchy.Origin == THierarchyOrigin.hoParentChild)
                        {
                            return TItemsType.itHierParendChild;
                        }
                    }
                    return TItemsType.itNone;
                }
            }
            // Stores nothing. It only picks FImage (and for itNone hides the date button), using
            // the column type when there is a column and calculated icons when there is not.
            set
            {
                if (FDataColumn != null)
                {
                    switch (value)
                    {
                        case TItemsType.itNone:
                            {
                                DateTimeButton = false;
                                Type column = FDataColumn.DataType;
                                // For an unbound column, the icon is chosen from the column's data
                                // type.
                                FImage = TCommonD.GetResBitmap(FDataColumn.DataType);
                                break;
                            };
                        case TItemsType.itHierAttribute:
                        case TItemsType.itHierParendChild:
                        case TItemsType.itUserDefined:
                        case TItemsType.itUDDateTime:
                            {
                                if (_Hierarchy != null)
                                {
                                    switch (value)
                                    {
                                        case TItemsType.itHierAttribute:
                                            FImage = TCommonD.GetResBitmap("hoAttribute"); break;
                                        case TItemsType.itUDDateTime:
                                            FImage = TCommonD.GetResBitmap("Control_Timer"); break;//Date
                                        case TItemsType.itHierParendChild:
                                            FImage = TCommonD.GetResBitmap("hoParentChild"); break;
                                        case TItemsType.itUserDefined:
                                            FImage = TCommonD.GetResBitmap("hoUserDefined"); break;
                                        default:
                                            FImage = TCommonD.GetResBitmap("hoAttribute"); break;
                                    }
                                }
                                else
                                {
                                    // A date column with no hierarchy yet shows the disabled timer
                                    // icon.
                                    if (FDataColumn.DataType == typeof(DateTime))
                                    {
                                        FImage = TCommonD.GetResBitmap("Control_TimerDIS");
                                    }
                                    else
                                    {
                                        FImage = TCommonWF.GetResBitmap("hoEmpty");
                                    }
                                }
                            };
                            break;
                        case TItemsType.itMeasure:
                            {
                                FImage = TCommonWF.GetResBitmap("MeasuresRoot");
                            };
                            break;
                    }
                    // The icon is made transparent using Bitmap's default transparent color, taken
                    // from its lower-left pixel.
                    if (FImage != null) (FImage as Bitmap).MakeTransparent();
                }
                else
                {
                    // Items without a column, for example calculated entries, only have icons for
                    // calculated measures and calculated hierarchies.
                    switch (value)
                    {
                        case TItemsType.itCalcMeasure: FImage = TCommonD.GetResBitmap("CalcMeasure"); break;
                        case TItemsType.itCalcHierarchy: FImage = TCommonD.GetResBitmap("CalcHierarchy"); break;
                    }
                    if (FImage != null) (FImage as Bitmap).MakeTransparent();
                }
            }
        }

        internal TRadarList ListView
        {
            get { return this.Parent as TRadarList; }
        }

        /// <summary>
        /// Добавляет якорь в список привязок элемента и его куб таблицы
        /// </summary>
        internal void AddAnchor(TAnchor tAnchor)
        {
            // The anchor is registered twice, with the item and with the cube table two parent
            // levels above the list, so both can find it.
            this.FAnchors.Add(tAnchor);
            (this.ListView.Parent.Parent as TCubeTable).Anchors.Add(tAnchor);//Родитель радар списка и куб таблицы
        }

        public event TEventMouseItemDown OnEventMouseItemDown
        {
            add { this.FOnEventMouseItemDown += value; }
            remove { this.FOnEventMouseItemDown -= value; }
        }

        internal bool IsParentChild()
        {
            foreach (TAnchor item in this.Anchors)
            {
                // Returns true when an arrow from any of this item's anchors ends on this same
                // item at both ends, meaning a self-reference that marks a parent-child link.
                TArrow curTArrow = this.FCubeEditor.CubeTables.Arrows.GetArrowByAnchor(item);
                // если якорь присоединён к концу а значит 
                //второй - родительский
                if (curTArrow.Anchor1 == item && curTArrow.Anchor2._ListItem == item._ListItem)
                {
                    return true;
                }
                if (curTArrow.Anchor2 == item && curTArrow.Anchor1._ListItem == item._ListItem)
                {
                    return true;
                }
            }
            return false;
        }

        internal void RemoveSelf()
        {
            // Items bound to an ordinary hierarchy or measure stay. Only calculated or unbound
            // items are taken out of their cube table.
            if (_Hierarchy != null && !_Hierarchy.CalculatedByRows)
            {
                return;
            }
            if (FMeasure != null && !FMeasure.CalculatedByRows)
            {
                return;
            }
            CubeTable.Remove(this);
        }

        #endregion

    }
}
