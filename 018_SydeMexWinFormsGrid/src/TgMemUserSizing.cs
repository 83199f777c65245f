using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Remembers column widths the user set by hand, keyed by cube address for measure columns or
    /// by level for dimension columns, so they survive a layout rebuild.
    /// </summary>
    internal class TgMemUserSizing
    {
        /// <summary>
        /// Данные хранит
        /// </summary>
        [NonSerialized]
        private List<TgMemCellProp> Fdata;

        public TgMemCellProp this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Fdata[index]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Fdata[index] = value; }
        }

        /// <summary>
        /// Cсылка на грид
        /// </summary>
        private TInternalGrid FParentGRID;
        
        /// <summary>
        /// Первая колонка, если передаётся ключевое поле
        /// </summary>
        private int firstColumn;

        // Ищет позицию 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int IndexInternalOfAddr(ICubeAddress A)
        {
            // Returns the first entry whose address equals A, or -1; entries keyed by level have a
            // null address and are skipped.
            int res = -1;
            for (int i = 0; i < Fdata.Count; i++)
                if ((Fdata[i].CubeAddress != null) &&
                    (Fdata[i].CubeAddress.Equals(A)))
                    return i;

            return res;
        }

        // Ищет позицию по номеру колонки
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int IndexIfExits(int ACol)
        {
            // Matches on the stored column number only, so a column that has moved resolves to
            // whatever entry now holds that number.
            for (int i = 0; i < Fdata.Count; i++)
                if (Fdata[i].Col == ACol)
                {
                    return i;
                }
            return -1;
        }



        /// <summary>
        /// Конструктор
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgMemUserSizing()
        {
            Fdata = new List<TgMemCellProp>();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="AParent"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgMemUserSizing(TInternalGrid AParent)
            : this()
        {
            FParentGRID = AParent;
        }

        /// <summary>
        /// Возвращает сохраняемую ширину в такой последовательности:
        /// 1. если не надо игнорить адрес, то ищем по адресу A
        /// 2. если не нащли по адресу, ищем по позиции первого вызова. Т.е. если на адрес раньше
        /// не ресайзили
        /// 3. если нет сохранений по позиции, тогда возвращаем кэшированный размер передающегося первого столбца.
        /// полезно в ситуации: мы сворачиваем иерархию из- за этого колонка, где лежит подпись, убирается, и размер её
        /// сохраняется. А если мы разворачиваем заново, размер как раз исчезает. Ибо не равен адресу предыдущего вызова.
        /// </summary>
        /// <param name="ACol">Номер колонки</param>
        /// <param name="A">Адрес</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int RememberWidthWithA(int ACol, ICubeAddress A)
        {
            int res;
            // -1 means no width is remembered and the caller keeps its own width.
            int result = -1;

            // A null address means a label column, so the lookup goes by column number and only
            // accepts entries that also have no address.
            if (A == null)
            {
                // нн есть нулевой адрес это когда в cellset стоит лэйбл
                res = IndexIfExits(ACol);
                if (res > -1 && Fdata[res].CubeAddress == null)
                    result = Fdata[res].Width;
            }
            else
            {
                res = IndexInternalOfAddr(A);
                if (res > -1 && Fdata[res].CubeAddress != null)
                    result = Fdata[res].Width;
            }
            // Fallback only for column 0 in single-column hierarchy mode: once the address has
            // changed after collapsing, the cached first-column width is used.
            if (
                 (ACol == 0) &&
                 (result == -1) &&
                 (firstColumn > 0) &&
                 (FParentGRID != null) &&
                 (FParentGRID.Grid != null) &&
                 (FParentGRID.Grid.HierarchiesDisplayMode == SydeMex.Common.HierarchiesDisplayMode.TreeLike)
               )
                result = firstColumn;

            return result;
        }

        /// <summary>
        /// Если в сохраняемой ширине у элемента перед удалением стоял один адрес..
        /// </summary>
        /// <param name="ACol">Номер колонки удаляемой</param>
        /// <returns>Куда в любом случае сохраняем, то либо нулевой уровень, либо адрес.. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int RememberAndForget(int ACol)
        {
            int index;
            ICubeAddress CurrentAddress;
            TLevel CurrentLevel;
            int lastRowIndex, res;

            // The last fixed row holds the header cells that identify each column, either by level
            // or by member address.
            lastRowIndex = FParentGRID.FixedRows - 1;
            res = -1;
            CurrentAddress = null;
            CurrentLevel = null;

            // A SCALAR cell is a dimension header and is keyed by level; any other cell is treated
            // as a member cell and keyed by address.
            var cell = FParentGRID.CellSet.Cells(ACol, lastRowIndex);
            if (cell.CellType == TCellType.ctLevel)
                CurrentLevel = ((ILevelCell)FParentGRID.CellSet.Cells(ACol, lastRowIndex)).Level;
            else
                CurrentAddress = ((IMemberCell)FParentGRID.CellSet.Cells(ACol, lastRowIndex)).Address;

            for (index = 0; index < Fdata.Count; index++)
            {
                // The matched entry is removed and its width from before the resize is returned,
                // so the same column is never restored twice.
                if ((CurrentAddress != null) && (Fdata[index].Level == null) && (Fdata[index].CubeAddress != null) && (Fdata[index].CubeAddress.Equals(CurrentAddress)))
                {
                    res = Fdata[index].WidthOLD;
                    Fdata.Remove(Fdata[index]);
                    // Clears the first-column cache so a width is not also applied from it later.
                    if (ACol == 0)
                        // сбросим кеш
                        firstColumn = -1;

                    // для столбцов
                    return res;
                }
                else if ((CurrentLevel != null) && (Fdata[index].CubeAddress == null) && (Fdata[index].Level == CurrentLevel))
                {
                    res = Fdata[index].WidthOLD;
                    Fdata.Remove(Fdata[index]);
                    if (ACol == 0)
                        // сбросим кеш
                        firstColumn = -1;

                    // для строк
                    return res;
                }
            }

            // если адрес не найден, но для первой колонки есть кеш, то используем его
            // т.е. когда мы схлопываем иерархию, адрес у первой колонки меняется, но 
            // по-прежнему осмысленный
            if (ACol == 0)
            {
                // Falls back to the cache only when nothing matched; the cache is cleared either
                // way, so it is used at most once.
                if (
                     (res == -1) &&
                     (firstColumn > 0) &&
                     (FParentGRID != null) &&
                     (FParentGRID.Grid != null) &&
                     (FParentGRID.Grid.HierarchiesDisplayMode == SydeMex.Common.HierarchiesDisplayMode.TreeLike)
                   )
                    res = firstColumn;

                firstColumn = -1;
                return res;
            }
            else
                return res;
        }

        /// <summary>
        /// Если в том демоне последний если вызов был удалением, то передаётся ширина, и во всех случаях
        /// данные удаляются
        /// </summary>
        /// <param name="ACol">Номер колонки 0</param>
        /// <returns>Ширина колонки 1</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int RememberWidthAndDeleteData(int ACol)
        {
            // Starts from the grid's minimum width; the cache check below applies only when no
            // stored entry was found.
            int minh = FParentGRID.MinimumSize.Width;
            int res;

            res = IndexIfExits(ACol);
            if (res >= 0)
            {
                minh = Fdata[res].Width;
                Fdata.Remove(Fdata[res]);
                if (ACol == 0)
                    // сбросим кеш
                    firstColumn = -1;
            }

            // For column 0 the cache is cleared on every call, whether or not it was used.
            if (ACol == 0)
            {
                // вернём кеш только если не были удалены данные
                if (
                         (res < 0) &&
                         (firstColumn > 0) &&
                         (FParentGRID != null) &&
                         (FParentGRID.Grid != null) &&
                         (FParentGRID.Grid.HierarchiesDisplayMode == SydeMex.Common.HierarchiesDisplayMode.TreeLike)
                   )
                    minh = firstColumn;

                // сбросим кеш всегда
                firstColumn = -1;

                return minh;
            }
            else
                return minh;
        }

        /// <summary>
        /// В гриде перед каждой обрисовкой будем чистить ширину ячеек 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LeaveOnlyExist()
        {
            // The first-column cache only applies in single-column hierarchy mode, so it is
            // dropped in every other mode.
            if ((FParentGRID == null) ||
                (FParentGRID.Grid == null) ||
                (FParentGRID.Grid.HierarchiesDisplayMode != SydeMex.Common.HierarchiesDisplayMode.TreeLike)
               )
                firstColumn = -1;

            int col;
            int index;
            int lastRowIndex;
            int lastColIndex, NewColCount;
            ICubeAddress tempAddr;
            TLevel tempLevel;

            lastRowIndex = FParentGRID.FixedRows - 1;
            // Clamped so that a grid with no fixed rows still reads row 0 rather than -1.
            TCommon.RestrictInteger(ref lastRowIndex, 0, FParentGRID.RowCount - 1);

            lastColIndex = FParentGRID.FixedCols - 1;
            TCommon.RestrictInteger(ref lastColIndex, 0, FParentGRID.ColCount - 1);

            NewColCount = FParentGRID.CellSet.ColumnCount;

            // Mark-and-sweep: every entry starts unmarked, the columns still in the cell set mark
            // theirs, and the rest are removed at the end.
            for (index = 0; index < Fdata.Count; index++)
                Fdata[index].PresentInCellSet = false;

            if ((FParentGRID.CellSet.ColumnCount > 0) ||
                (FParentGRID.CellSet.RowCount > 0))
            {
                // выясним, кого из Fdata надо чистить
                for (col = 0; col < NewColCount; col++)
                {
                    // An empty or non-level header in a fixed column is handled as a member
                    // column below.
                    if ((col <= lastColIndex) &&
                        (FParentGRID.CellSet.Cells(col, lastRowIndex) != null) &&
                        (FParentGRID.CellSet.Cells(col, lastRowIndex).CellType == TCellType.ctLevel))
                    {
                        // этот столбец измерений
                        tempLevel = ((ILevelCell)FParentGRID.CellSet.Cells(col, lastRowIndex)).Level;
                        // The PresentInCellSet check lets two columns with the same level each
                        // claim a separate entry.
                        for (index = 0; index < Fdata.Count; index++)
                            if (!Fdata[index].PresentInCellSet &&
                                (Fdata[index].Level != null) &&
                                (Fdata[index].Level == tempLevel))
                            {
                                // найден !

                                Fdata[index].PresentInCellSet = true;
                                break;
                            }
                    }
                    else
                    {
                        IMemberCell tempMemberCell = FParentGRID.CellSet.Cells(col, lastRowIndex) as IMemberCell;
                        if (tempMemberCell != null)
                        {
                            tempAddr = tempMemberCell.Address;

                            // эта колонка таки мер
                            for (index = 0; index < Fdata.Count; index++)
                                if (!Fdata[index].PresentInCellSet &&
                                    (Fdata[index].CubeAddress != null) &&
                                    (Fdata[index].CubeAddress.Equals(tempAddr)))
                                {
                                    // найден !

                                    Fdata[index].PresentInCellSet = true;
                                    break;
                                }
                        }
                    }
                }
            }
            // и удаляем все не присутствующие в CellSet...
            for (index = Fdata.Count - 1; index >= 0; index--)
                if (!Fdata[index].PresentInCellSet)
                    Fdata.Remove(Fdata[index]);
        }

        /// <summary>
        /// Если пользователь заресайзил колонку есл ичто
        /// </summary>
        /// <param name="ACol"></param>
        /// <param name="OldWidth"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NewDataAdd(int ACol, int OldWidth)
        {
            // если передаётся первый столбец, то будем восстана
            if (ACol == 0)
            {
                // Saves the old first-column width, but if the grid already shows a positive width
                // for column 0 that width is kept instead.
                if (
                         (FParentGRID != null) &&
                         (FParentGRID.Grid != null) &&
                         (FParentGRID.Grid.HierarchiesDisplayMode == SydeMex.Common.HierarchiesDisplayMode.TreeLike)
                   )
                {
                    if (OldWidth >= 0)
                        firstColumn = OldWidth;
                    else
                        firstColumn = -1;

                    if ((FParentGRID != null) &&
                        (ACol < FParentGRID.GridDrawInfo.Horz.FixedCount) &&
                        (FParentGRID.ColWidths[0] > 0)
                       )
                        // колонку перед этим ресайзили
                        firstColumn = FParentGRID.ColWidths[0];
                }
                else
                    firstColumn = -1;
            }

            int index;
            int lastRowIndex;
            int lastColIndex;
            TgMemCellProp item;

            lastRowIndex = FParentGRID.FixedRows - 1;
            lastColIndex = FParentGRID.FixedCols - 1;
            ICubeAddress tempAddr;

            // An existing entry is updated in place and keeps the WidthOLD it was first saved
            // with, so a later restore returns the width from before the first resize.
            if (ACol < FParentGRID.GridDrawInfo.Horz.FixedCount)
            {
                # region Закэшированные заголовки
                // столбец фиксированный
                for (index = 0; index < Fdata.Count; index++)
                {
                    // Assumes the header cell of a fixed column is a level cell; the cast throws
                    // if it is not.
                    TLevel tempLevel = ((ILevelCell)FParentGRID.CellSet.Cells(ACol, lastRowIndex)).Level;

                    if (Fdata[index].Level != null && Fdata[index].Level == tempLevel)
                    {
                        Fdata[index].Width = FParentGRID.ColWidths[ACol];
                        return;
                    }
                }
                # endregion
            }
            else
            {
                # region карманов
                // столбец нефиксированный 
                tempAddr = ((IMemberCell)FParentGRID.CellSet.Cells(ACol, lastRowIndex)).Address;

                for (index = 0; index < Fdata.Count; index++)
                    if ((Fdata[index].CubeAddress != null) && (Fdata[index].CubeAddress.Equals(tempAddr)))
                    {
                        Fdata[index].Width = FParentGRID.ColWidths[ACol];
                        return;
                    }
                # endregion
            }
            // если выполнение добралось досюда, то объект не найден, надо добавить его
            item = new TgMemCellProp();
            item.Col = ACol;
            item.Width = FParentGRID.ColWidths[ACol];
            // WidthOLD keeps the width from before the resize so RememberAndForget can hand it
            // back.
            item.WidthOLD = OldWidth;
            item.PresentInCellSet = true;

            if (FParentGRID.CellSet != null)
            {
                // Level for fixed header columns, address for data columns; only one key is set,
                // which is what the lookups rely on.
                if (ACol <= lastColIndex)
                {
                    if (FParentGRID.CellSet.Cells(ACol, lastRowIndex).CellType == TCellType.ctLevel)
                    {
                        item.Level = ((ILevelCell)FParentGRID.CellSet.Cells(ACol, lastRowIndex)).Level;
                    }
                }
                else
                {
                    item.CubeAddress = ((IMemberCell)FParentGRID.CellSet.Cells(ACol, lastRowIndex)).Address;
                }
            }
            Fdata.Add(item);
        }

        public int CountItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Fdata.Count; }
        }
    } // class TgMemUserSizing
} // namespace
