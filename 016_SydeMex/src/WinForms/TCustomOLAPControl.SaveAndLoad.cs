/*
 * Adds the pivot control's drill-permission hook, error recovery, nested cursor changes,
 * column-resize cursor mode, pager propagation, text cutting and data conversion, layout-area
 * lookup, measure-scaled colours and font sizes, and binary save and load. Save and load run
 * through layered overloads. File-name overloads open a FileStream and pass it to the stream
 * overloads. The stream overloads wrap it in a BinaryWriter or BinaryReader and hand it to
 * WriteInUserReadable, WriteCompressed or ReadURCFStream. Any exception thrown while reading goes
 * to ErrorCatchHandler, which lets OnError handle it first and otherwise shows it in
 * ExceptionHandlerForm.
 */
namespace SydeMex.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using SydeMex.Common;

    /// <summary>
    /// This class is the base component for the RsPivot control. This class contains nearly all the property to drive the pivot.
    /// Please refer to its members for a detail description.
    /// </summary>
    public abstract partial class TCustomOLAPControl : Control, IListSource, IStreamedObject
    {
        /// <summary>
        /// Occurs each time when the end user chooses the drill action command in the context menu, but just prior to its execution.
        /// Allows to control the avaliability of drilling operations for the end user in each cell of the OLAP-slice.
        /// </summary>
        [Category("Behavior")]
        [Description("Allows to control the avaliability of drilling operations for the end user in each cell of the OLAP-slice.")]
        public event EventHandler<AllowDrillActionEventArgs> AllowDrillAction
        {
            // Handlers are stored in fAllowDrillMemberAction, which OnAllowDrillAction reads when
            // it asks which drill actions a cell may offer.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fAllowDrillMemberAction += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fAllowDrillMemberAction -= value; }
        }

        /// <summary>
        /// Allows to control the avaliability of drilling operations for the end user in each cell of the OLAP-slice.
        /// </summary>
        /// <param name="cell">The cell for which we are trying to perform the drilling operation.</param>
        /// <param name="actions">See TPossibleDrillActions.</param>
        /// <returns>See TPossibleDrillActions.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual TPossibleDrillActions OnAllowDrillAction(IMemberCell cell, TPossibleDrillActions actions)
        {
            // With no subscribers, the offered actions are returned unchanged.
            if (fAllowDrillMemberAction != null)
            {
                // All handlers share one args object, so the value returned is whatever Actions
                // holds after every handler has run, each seeing the previous handler's changes.
                var eventArgs = new AllowDrillActionEventArgs(cell, actions);
                fAllowDrillMemberAction(this, eventArgs);
                return eventArgs.Actions;
            }

            return actions;
        }

        /// <summary>
        /// Empty in this class, so calling it here has no effect unless a derived control overrides
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RefreshChartsType()
        {
        }

        /// <summary>
        /// Gives OnError the first chance at the exception. An exception thrown by OnError itself
        /// is swallowed and counts as not handled, so the dialog still appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ErrorCatchHandler(Exception ex, string latestState)
        {
            var executedOk = false;
            try
            {
                executedOk = OnError(ex);
            }
            catch
            {
            }
            // Reset to zero in both outcomes, so a count left raised by the interrupted operation
            // does not carry over into later work.
            FUpdateCounter = 0;
            if (!executedOk)
            {
                try
                {
                    // A saved XML state is re-applied only when the error was unhandled and a
                    // state was supplied. GetStreamContent passes null, so load failures never
                    // trigger this restore.
                    if (!string.IsNullOrEmpty(latestState))
                    {
                        this.Serializer.XMLString = latestState;
                    }
                }
                catch
                {
                }
                // Restore failures are swallowed above so that this dialog is still reached.
                ExceptionHandlerForm.ShowException(ex);
            }
        }

        /// <summary>
        /// Nesting depth of BeginCursorChange calls; zero means no change is active.
        /// </summary>
        private int fCursorChangeCounter;
        /// <summary>
        /// Cursor to put back when the outermost EndCursorChange runs; only meaningful while the
        /// counter is above zero.
        /// </summary>
        private Cursor fCursorBeforeChange;

        /// <summary>Shows the cursor until the matching EndCursorChange; nested calls restore the first cursor at the outermost end.</summary>
        internal void BeginCursorChange(Cursor ACursor)
        {
            // The post-increment means only the outermost call saves the cursor. Example:
            // Begin(Wait) over Default saves Default with the count at 1. Begin(AppStarting)
            // raises the count to 2. The first End leaves AppStarting showing at 1, and the second
            // End restores Default at 0.
            if (fCursorChangeCounter++ == 0)
                fCursorBeforeChange = Cursor;
            Cursor = ACursor;
        }

        internal void EndCursorChange()
        {
            // An End without a matching Begin is ignored, so the counter never goes negative and a
            // stale saved cursor is not re-applied.
            if (fCursorChangeCounter == 0)
                return;
            if (--fCursorChangeCounter == 0)
                Cursor = fCursorBeforeChange;
        }

        internal ResizeColumnMode ResizeColumnMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fResizeColumnMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting the current mode again is a no-op, so the cursor is not reset and no
                // notification is raised.
                if (this.fResizeColumnMode == value)
                {
                    return;
                }
                this.fResizeColumnMode = value;
                switch (value)
                {
                    case ResizeColumnMode.SizeWidth:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case ResizeColumnMode.SizeHeight:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    // Any other mode clears the cursor assigned on this control.
                    default:
                        this.Cursor = null;
                        break;
                }

                // Raised after the cursor has been updated, so listeners see the new cursor
                // together with the new mode.
                OnPropertyNameChanged("ResizeColumnMode");
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed from builds
        /// without DEBUG. It looks up instance properties of the runtime type, public or not, so a
        /// static property name would fail the check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("DEBUG")]
        internal void VerifyPropertyName(string propertyName)
        {
            if (this.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
                throw new ArgumentException("Property not found", propertyName);
        }
        /// <summary>
        /// Separate from the standard INotifyPropertyChanged event; handlers are stored in
        /// fPropertyChanged, which OnPropertyNameChanged raises.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyNameChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fPropertyChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fPropertyChanged -= value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnPropertyNameChanged(string APropertyName)
        {
            if (fPropertyChanged != null)
                fPropertyChanged(this, new PropertyChangedEventArgs(APropertyName));
        }
        
        #region Pager
        /// <summary>
        /// Copies the control-wide AllowPaging and LinesInPage to every level's PagerSettings,
        /// walking dimensions, then hierarchies, then levels. Null hierarchy or level collections
        /// are skipped rather than failing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateLevelsPageState()
        {
            if (this.Dimensions == null)
                return;
            foreach (var dimension in this.Dimensions)
            {
                if (dimension.Hierarchies == null)
                    continue;
                foreach (var hierarchy in dimension.Hierarchies)
                {
                    if (hierarchy.Levels == null)
                        continue;
                    foreach (var level in hierarchy.Levels)
                    {
                        level.PagerSettings.AllowPaging = this.AllowPaging;
                        level.PagerSettings.LinesInPage = this.LinesInPage;
                    }
                }
            }
        }
        /// <summary>
        /// Clears the cell set's scrolled nodes first, then asks each level's pager settings to
        /// drop its paging state. When Dimensions is null, it returns before clearing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InvalidateLevelsPageState()
        {
            if (Dimensions == null)
                return;
            if (this.CellSet != null)
                this.CellSet.ScrolledNodes.Clear();
            foreach (var dimension in this.Dimensions)
            {
                if (dimension.Hierarchies == null)
                    continue;
                foreach (var hierarchy in dimension.Hierarchies)
                {
                    if (hierarchy.Levels == null)
                        continue;
                    foreach (var level in hierarchy.Levels)
                    {
                        level.PagerSettings.InvalidatePagingState();
                    }
                }
            }
        }
        #endregion //Pager

        #region Initialize
        /// <summary>
        /// Created lazily on first access and reused afterwards; IsInitializeProcessed reports its
        /// IsBusy flag.
        /// </summary>
        internal Updater UpdaterInitialize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fUpdater ?? (this.fUpdater = new Updater()); }
        }

        internal bool IsInitializeProcessed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.UpdaterInitialize.IsBusy; }
        }
        #endregion

        /// <summary>
        /// DefaultValue only tells designers and serializers which value counts as the default. It
        /// does not assign fCutLength.
        /// </summary>
        [DefaultValue(50)]
        [XmlAttribute]
        internal virtual int CutLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fCutLength; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fCutLength = value; }
        }
        /// <summary>
        /// Returns the shortened text when RadarUtils.CutText reports that it cut something, and
        /// the original text otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string CutLineOfText(string AText)
        {
            string lResult;
            return RadarUtils.CutText(AText, this.CutLength, out lResult) ? lResult : AText;
        }

        #region Convert
        /// <summary>
        /// Shortcut that always takes the Convert path of the two-argument overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object ConvertOLEToCell(object AData)
        {
            return ConvertOLEToCell(AData, true);
        }

        #region Converter

        #region Event

        public event DataConverterHandler DataConverter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fDataConverter += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fDataConverter -= value; }
        }

        /// <summary>
        /// Passes the given sender through unchanged, so handlers see whoever called this, not
        /// necessarily the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnDataConverter(object sender, DataConverterHandlerArgs e)
        {
            if (fDataConverter != null)
                fDataConverter(sender, e);
        }

        #endregion

        /// <summary>
        /// Any DataConverter subscriber that sets OutputData to a non-null value wins outright.
        /// Otherwise ATextCutted picks the path: true converts InputData with Convert, and false
        /// converts the raw AData with ConvertBytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object ConvertOLEToCell(object AData, bool ATextCutted)
        {
            var lArgs = new DataConverterHandlerArgs(AData, this);
            this.OnDataConverter(this, lArgs);
            if (lArgs.OutputData != null)
                return lArgs.OutputData;
            return ATextCutted? lArgs.Convert(lArgs.InputData) : lArgs.ConvertBytes(AData);
        }

        #endregion

        #endregion

        #region Layout

        /// <summary>
        /// Checks the layout in a fixed order and returns the first match. The order is colour back
        /// and fore items, column axis and levels, details, page, row axis and levels, shape, size,
        /// X measure, Y measures, then active measures. An item on both the column and row axes
        /// therefore yields laColumn. Unmatched names and inactive measures yield laNone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TLayoutArea GetArea(string item)
        {
            var layer = AxesLayout;
            if(layer.ColorBackAxisItem!=null && item==layer.ColorBackAxisItem.UniqueName) return TLayoutArea.laColor;
            if(layer.ColorForeAxisItem!=null && item==layer.ColorForeAxisItem.UniqueName) return TLayoutArea.laColorFore;
            if(layer.fColumnAxis.Select(p=>p.UniqueName).Contains(item)) return TLayoutArea.laColumn;
            if (layer.fColumnLevels != null)
                if (layer.fColumnLevels.Select(p => p.UniqueName).Contains(item)) return TLayoutArea.laColumn;
            if ( layer.fDetailsAxis.Select(p=>p.UniqueName).Contains(item)) return TLayoutArea.laDetails;
            if (layer.fPageAxis.Select(p => p.UniqueName).Contains(item)) return TLayoutArea.laPage;
            if (layer.fRowAxis.Select(p => p.UniqueName).Contains(item)) return TLayoutArea.laRow;
            if (layer.fRowLevels != null)
                if (layer.fRowLevels.Select(p => p.UniqueName).Contains(item)) return TLayoutArea.laRow;
            if (layer.fShapeAxisItem != null && layer.fShapeAxisItem.UniqueName == item) return TLayoutArea.laShape;
            if (layer.fSizeAxisItem != null && layer.fSizeAxisItem.UniqueName == item) return TLayoutArea.laSize;
            if (layer.fXAxisMeasure != null && layer.fXAxisMeasure.UniqueName == item) return TLayoutArea.laColumn;
            // Measures placed on the Y axis count as row placements.
            if (layer.fYAxisMeasures.Any(p => p.Measures.Any(m => m.MeasureData.UniqueName == item))) return TLayoutArea.laRow;
            var measure = Measures.FirstOrDefault(m => m.MeasureData.UniqueName == item);
            // A measure that is active but not placed on any axis above is also reported as a row
            // item.
            if (measure != null && measure.IsActive)
                return TLayoutArea.laRow;
            return TLayoutArea.laNone;
        }

        #endregion

        #region Fill

        /// <summary>
        /// Maps the value to its position within the address's measure range and picks that point
        /// on the gradient. Example: range 10..30 and value 25 give (25 - 10) / 20 = 0.75. With no
        /// range, white is returned. When max does not exceed min, the position stays 0 and the
        /// gradient's start colour is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Color GetColor(ICubeAddress icubeAddress, object valuecolor, VM_ColorGradient gradient)
        {
            var color = Color.White;
            var minMax = GetMeasureRange(icubeAddress);
            if (minMax == null)
                return color;
            var min = 0.0;
            var max = minMax.Item2;
            var value = Convert.ToDouble(valuecolor);
            if (max > minMax.Item1)
                min = (value - minMax.Item1) / (minMax.Item2 - minMax.Item1);
            color = gradient.Model.ColorBetween(min);
            return color;
        }

        /// <summary>
        /// Returns a scale factor, not a point size. Example with range 10..30 and value 15:
        /// Increase gives 0.25, Reduction 0.75, Hill min(15, 5) * 2 / 20 = 0.5, and Pit 0.5. At
        /// value 20, Hill reaches 1 and Pit drops to 0, so Hill peaks mid-range and Pit at the
        /// ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetFontSize(ICubeAddress icubeAddress, double value, SizeMode sm)
        {
            double newFontSize = 1;
            Tuple<double, double> measureRange = GetMeasureRange(icubeAddress);
            if (measureRange == null)
                return newFontSize;
            double min = measureRange.Item1;
            double max = measureRange.Item2;
            double range = max - min;
            // A missing or zero-width range returns 1, which avoids division by zero below.
            if (range == 0)
                return newFontSize;
            #region CalcSizeMode
            switch (sm)
            {
                case SizeMode.Increase:
                    newFontSize = (value - min) / range;
                    break;
                case SizeMode.Reduction:
                    newFontSize = (max - value) / range;
                    break;
                case SizeMode.Hill:
                    newFontSize = Math.Min(max - value, value - min) * 2 / range;
                    break;
                case SizeMode.Pit:
                    newFontSize = 1 - Math.Min(max - value, value - min) * 2 / range;
                    break;
                default:
                    // Any SizeMode outside the four handled modes throws.
                    throw new ArgumentOutOfRangeException();
            }
            #endregion //CalcSizeMode
            // Results that IsInvalid flags fall back to the neutral factor 1.
            if (newFontSize.IsInvalid())
                newFontSize = 1;
            return newFontSize;
        }
        
        #endregion //Fill
        #region Serialisation

        /// <summary>
        /// Despite the event's name, handlers are stored in fOnSerialize, which BeforSave raises.
        /// </summary>
        public event OnSerializeHandler OnBeforSave
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fOnSerialize += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fOnSerialize -= value; }
        }
        public event EventHandler OnAfterSave
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fAfterSerialize += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fAfterSerialize -= value; }
        }
        public event EventHandler OnBeforLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fOnBeforLoad += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fOnBeforLoad -= value; }
        }
        public event OnSerializeHandler OnAfterLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fOnAfterLoad += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fOnAfterLoad -= value; }
        }

        /// <summary>
        /// The four raisers ignore their sender argument and always pass this control to handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void BeforSave(object sender, OnSerializeArgs e)
        {
            if (this.fOnSerialize != null)
                this.fOnSerialize(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void AfterSave(object sender, EventArgs e)
        {
            if (this.fAfterSerialize != null)
                this.fAfterSerialize(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void BeforLoad(object sender, EventArgs e)
        {
            if (this.fOnBeforLoad != null)
                this.fOnBeforLoad(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void AfterLoad(object sender, OnSerializeArgs e)
        {
            if (this.fOnAfterLoad != null)
                this.fOnAfterLoad(this, e);
        }

        #region Streaming

        /// <summary>
        /// Private adapter: the uncompressed save paths all end here, in WriteInUserReadable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteStreamContent(BinaryWriter writer, TStreamContent StreamContent, byte[] UserData)
        {
            WriteInUserReadable(writer, StreamContent, UserData);
        }

        /// <summary>
        /// Private adapter: the compressed save paths all end here, in WriteCompressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteStreamContentCompressed(BinaryWriter writer, TStreamContent StreamContent, byte[] UserData)
        {
            WriteCompressed(writer, StreamContent, UserData);
        }

        /// <summary>
        /// A null stream is silently ignored. Otherwise the stream must be writable and seekable,
        /// or a localized ApplicationException is thrown. The writer is only dropped, not disposed,
        /// so the caller's stream stays open and remains the caller's to close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveUncompressed(Stream stream, TStreamContent StreamContent, byte[] UserData)
        {
            if (stream == null)
                return;
            if (!stream.CanWrite || !stream.CanSeek)
                throw new ApplicationException(RadarUtils.GetResStr("rsCantWriteToStream"));
            var writer = new BinaryWriter(stream);
            try
            {
                WriteStreamContent(writer, StreamContent, UserData);
            }
            finally
            {
                writer = null;
            }
        }

        /// <summary>
        /// Saves with no user data attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveUncompressed(Stream stream, TStreamContent StreamContent)
        {
            SaveUncompressed(stream, StreamContent, null);
        }

        /// <summary>
        /// FileMode.Create truncates an existing file or creates a new one, and FileShare.None
        /// keeps others out while writing. The stream is closed in finally even when writing
        /// throws. A FileStream opened this way is writable and seekable, so the capability check
        /// passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveUncompressed(string FileName, TStreamContent StreamContent, byte[] UserData)
        {
            var lStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            try
            {
                SaveUncompressed(lStream, StreamContent, UserData);
            }
            finally
            {
                lStream.Close();
                lStream = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveUncompressed(string FileName, TStreamContent StreamContent)
        {
            SaveUncompressed(FileName, StreamContent, null);
        }

        /// <summary>
        /// Same checks and stream ownership as SaveUncompressed, but content goes through
        /// WriteCompressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCompressed(Stream stream, TStreamContent StreamContent, byte[] UserData)
        {
            if (stream == null)
                return;
            if (!stream.CanWrite || !stream.CanSeek)
                throw new ApplicationException(RadarUtils.GetResStr("rsCantWriteToStream"));
            var writer = new BinaryWriter(stream);
            try
            {
                WriteStreamContentCompressed(writer, StreamContent, UserData);
            }
            finally
            {
                writer = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCompressed(Stream stream, TStreamContent StreamContent)
        {
            SaveCompressed(stream, StreamContent, null);
        }

        /// <summary>
        /// Same file handling as the uncompressed file overload: Create truncates, the file is not
        /// shared, and it is closed in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCompressed(string FileName, TStreamContent StreamContent, byte[] UserData)
        {
            var lStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            try
            {
                SaveCompressed(lStream, StreamContent, UserData);
            }
            finally
            {
                lStream.Close();
                lStream = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveCompressed(string FileName, TStreamContent StreamContent)
        {
            SaveCompressed(FileName, StreamContent, null);
        }

        /// <summary>
        /// Unlike the save overloads, there is no null or capability check here. Failures inside
        /// ReadURCFStream go to ErrorCatchHandler instead of propagating, but constructing the
        /// BinaryReader over a null stream throws directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(Stream stream, out byte[] UserData)
        {
            var reader = new BinaryReader(stream);
            GetStreamContent(reader, out UserData);
            reader = null;
        }

        /// <summary>
        /// Loads and discards any user data stored with the content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(Stream stream)
        {
            byte[] Dummy;
            Load(stream, out Dummy);
            Dummy = null;
        }

        /// <summary>
        /// FileMode.Open requires an existing file. A missing file throws before GetStreamContent
        /// runs, so that error bypasses ErrorCatchHandler. FileShare.Read lets other readers open
        /// the file at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(string FileName, out byte[] UserData)
        {
            var lStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                Load(lStream, out UserData);
            }
            finally
            {
                lStream.Close();
                lStream = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(string FileName)
        {
            byte[] Dummy;
            Load(FileName, out Dummy);
            Dummy = null;
        }

        /// <summary>
        /// UserData starts as null, so callers get null when reading fails before ReadURCFStream
        /// assigns it. The null state argument means no saved XML is re-applied on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetStreamContent(BinaryReader reader, out byte[] UserData)
        {
            UserData = null;
            try
            {
                ReadURCFStream(reader, out UserData);
            }
            catch (Exception ex)
            {
                ErrorCatchHandler(ex, null);
            }
        }

        #endregion Streaming

        #endregion Serialisation
    }
}
