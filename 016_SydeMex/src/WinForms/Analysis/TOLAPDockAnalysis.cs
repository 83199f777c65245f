/*
 * Docking host for an OLAP analysis grid that adds two tool panels, modificators and modificator
 * settings, and in MDI mode keeps one document tab per OLAP slice. Tabs follow DocumentSource:
 * assigning it rebuilds them from the collection, its change events add or close them, and each
 * slice's PropertyChanged keeps a tab's title and icon current. All slice tabs share the grid's
 * single SliceAnalysis control. Reloading a layout saves the serializer XML, resets
 * DocumentSource, then writes the XML back.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Docking;
using SydeMex.WinForms.GridChart;
using SydeMex.WinForms.Grid;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace SydeMex.WinForms.Analysis
{
	internal class TOLAPDockAnalysis : TOLAPDockPanel
	{
		/// <summary>
		/// Both panels are created once in BuildForm and kept until Dispose.
		/// </summary>
		private TDockModificator fModificators;
		private TDockModificatorSettings fModificatorsSettings;

		public TOLAPDockAnalysis(TOLAPControlGeneral AGrid, TPanelTransparent APPanel) : base(AGrid, APPanel)
		{
			BuildForm();
		}

		protected override void Dispose(bool disposing)
		{
			// The two panels are disposed before the base disposal (they leave the dock panel while
			// it still works). The fields are then cleared, so Modificators and
			// ModificatorsSettings return null from that point on.
			lock (this)
			{
				fModificators?.Dispose();
				fModificatorsSettings?.Dispose();

				fModificators = null;
				fModificatorsSettings = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Contains filters for all attributes of analyzed cube
		/// </summary>
		public TDockModificator Modificators
		{
			get { return fModificators; }
		}

		/// <summary>
		/// Contains setting for filtering members of tuple containing different attributes
		/// </summary>
		public TDockModificatorSettings ModificatorsSettings
		{
			get { return fModificatorsSettings; }
		}

		/// <summary>
		/// The two modificator panel types are answered here; every other pivot type is resolved by
		/// the base panel.
		/// </summary>
		internal override IDockContent GetDockContentInner(TPivotType AType)
		{
			switch (AType)
			{
				case TPivotType.Modificators:
					return Modificators;

				case TPivotType.ModificatorsSettings:
					return ModificatorsSettings;
			}

			return base.GetDockContentInner(AType);
		}

		private void BuildForm()
		{
			// HideOnClose on both panels makes a user close hide the panel, so the same instances
			// stay reachable through Modificators and ModificatorsSettings.
			fModificators = new TDockModificator()
				{
					Text = TCommonGC.GetStringCG("mdModificators"),
					Image = TCommonGC.GetResBitmap("Modificators"),
					Grid = GridNormalize
				};
			fModificators.TabText = fModificators.Text;
			fModificators.HideOnClose = true;

			fModificatorsSettings = new TDockModificatorSettings();
			fModificatorsSettings.Text = TCommonGC.GetStringCG("mdModificatorsSettings");
			fModificatorsSettings.Image = TCommonGC.GetResBitmap("ModificatorsSettings");
			fModificatorsSettings.Grid = GridNormalize;
			fModificatorsSettings.TabText = fModificatorsSettings.Text;
			fModificatorsSettings.HideOnClose = true;
		}

		[DesignerSerializationVisibility(
			DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool ShowModificators
		{
			get { return PresentOn(fModificators); }
			set { SetDockContentVisible(fModificators, value); }
		}

		[DesignerSerializationVisibility(
			DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool ShowModificatorsSettings
		{
			get { return PresentOn(fModificatorsSettings); }
			set { SetDockContentVisible(fModificatorsSettings, value); }
		}

		/// <summary>
		/// Maps type names stored in a saved layout back to the existing panels. A slice tab
		/// placeholder yields null, so the layout does not restore slice tabs; they are built from
		/// the slice collection instead.
		/// </summary>
		protected override IDockContent GetContentFromPersistString(string persistString)
		{
			if (persistString == typeof (TDockModificator).ToString())
				return Modificators;

			if (persistString == typeof (TDockModificatorSettings).ToString())
				return ModificatorsSettings;

			if (persistString == typeof (TDockPivotSliceDummy).ToString())
				return null;

			return base.GetContentFromPersistString(persistString);
		}

		protected override void LoadFromXml_Finished()
		{
			var grid = (TOLAPAnalysis) Grid;

			// In SDI mode the grid is shown. In MDI mode each slice gets its own tab. Any other
			// mode adds nothing.
			switch (grid.OLAPDocumentMode)
			{
				case OLAPDocumentMode.SDI:
					ShowGrid = true;
					break;
				case OLAPDocumentMode.MDI:
					foreach (var olapSlice in grid.OLAPSlices)
					{
						var dockContent = CreateDocPivotSlice();
						AddSliceToPanel(olapSlice, dockContent);
					}
					break;
			}
		}

		protected override void CloseAllContents()
		{
			// The modificator panels are detached from the dock panel before the base closes the
			// remaining contents.
			fModificators.DockPanel = null;
			fModificatorsSettings.DockPanel = null;
			base.CloseAllContents();
		}

		protected override void CloseAllDocuments()
		{
			base.CloseAllDocuments();
		}

		/// <summary>
		/// In MDI mode the serializer XML is read before inactive documents are removed and written
		/// back after the tabs are rebuilt, so swapping the layout keeps the grid's serialized
		/// state.
		/// </summary>
		internal override void LoadDockStateInner(TDockState ADockState)
		{
			var grid = Grid as TOLAPAnalysis;
			string xmlString = null;
			if (grid.OLAPDocumentMode == OLAPDocumentMode.MDI)
			{
				//remember xml-string first
				xmlString = grid.Serializer.XMLString;
				//then close all sheets
				grid.OLAPDocumentsRemoveAllUnActive();
			}

			// Unknown states fall back to the AnalysisAll layout, the same as None.
			switch (ADockState)
			{
				case TDockState.None:
					LoadFromResource("AnalysisAll");
					break;
				case TDockState.DataArea:
					LoadFromResource("AnalysisDataArea");
					break;
				case TDockState.PivotArea:
					LoadFromResource("AnalysisPivotArea");
					break;
				default:
					LoadFromResource("AnalysisAll");
					break;
			}

			// Setting DocumentSource to null and clearing the SliceAnalysis parent before
			// reassigning the slices makes the setter close all tabs and add one per slice again;
			// the first tab then takes the active slice's name.
			if (grid.OLAPDocumentMode == OLAPDocumentMode.MDI)
			{
				// ensure cleared up
				DocumentSource = null;

				((TOLAPAnalysis)_Grid).SliceAnalysis.Parent = null;
				// reapply xml
				DocumentSource = grid.OLAPSlices as TObservableCollection<OLAPSlice>;
				var doc = Documents.FirstOrDefault();
				if (doc != null && grid.ActiveOLAPSlice != null)
				{
					doc.DockHandler.TabText = grid.ActiveOLAPSlice.DisplayName;
				}
				grid.Serializer.XMLString = xmlString;
			}
		}

		private TObservableCollection<OLAPSlice> fDocumentSource;

		public TObservableCollection<OLAPSlice> DocumentSource
		{
			get
			{
				return fDocumentSource;
			}
			set
			{
				// Assigning the same instance returns early without rebuilding tabs, which is why
				// LoadDockStateInner sets null first.
				if (fDocumentSource == value)
				{
					return;
				}
				// The handler moves from the old collection to the new one, so only the current
				// source drives tabs.
				var oldOLAPSlices = fDocumentSource;
				if (oldOLAPSlices != null)
				{
					oldOLAPSlices.CollectionChanged -= DocumentSource_CollectionChanged;
				}
				var newOLAPSlices = value;
				if (newOLAPSlices != null)
				{
					newOLAPSlices.CollectionChanged += DocumentSource_CollectionChanged;
				}
				fDocumentSource = value;
				if (DocumentSource != null)
				{
					CloseAllDocuments();
					// The whole new collection is replayed as one Add event, so three slices yield
					// three tabs in order after the old documents close.
					var args = new NotifyCollectionChangedEventArgs(
						NotifyCollectionChangedAction.Add,
						new Collection<OLAPSlice>(DocumentSource));
					DocumentSource_CollectionChanged(this, args);
				}
				else if (ActiveDocument != null)
				{
					// With no source left, every document except the active one is closed.
					CloseButThisContent(ActiveDocument);
				}
			}
		}

		private void DocumentSource_CollectionChanged(object sender,
			NotifyCollectionChangedEventArgs e)
		{
			var grid = ((TOLAPAnalysis) GridNormalize);
            switch (e.Action)
            {				
                case NotifyCollectionChangedAction.Add:
					// Add creates one tab per new slice; Replace, Move and Reset leave tabs as
					// they are, and any other action throws.
					foreach (var tmp in e.NewItems)
					{
						var item = tmp as OLAPSlice;
						var dockContent = CreateDocPivotSlice();
						AddSliceToPanel(item, dockContent);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (var tmp in e.OldItems)
					{
						var slice = tmp as OLAPSlice;

						// The slice's handler is detached, then its tab is found by DataContext; a
						// slice with no tab is ignored by CloseOLAPSliceDoc.
						slice.PropertyChanged -= slice_PropertyChanged;
						//find olapslice
						var dockedDocument =
							Documents.OfType<TDockPivotSliceDummy>().FirstOrDefault(x => x.DataContext == slice);

						CloseOLAPSliceDoc(dockedDocument);
					}
					break;
				case NotifyCollectionChangedAction.Replace:
                    break;
				case NotifyCollectionChangedAction.Move:
                    break;
				case NotifyCollectionChangedAction.Reset:
                    break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void CloseOLAPSliceDoc(TDockPivotSliceDummy dockedDocument)
		{
			if (dockedDocument == null) return;
			dockedDocument.OnBeforClose -= 
				Document_OnBeforClose;

			// set up earlier tab as active
			var pane = dockedDocument.Pane;
			// An active closing tab hands activation to the next tab, or to the previous one if it
			// is last: index 1 of 3 activates index 2, index 2 of 3 activates index 1, a lone tab
			// activates nothing.
			if (pane != null && pane.ActiveContent == dockedDocument)
			{
				var index = pane.Contents.IndexOf(dockedDocument);
				if (index < pane.Contents.Count - 1)
				{
					dockedDocument.Pane.ActiveContent =
						dockedDocument.Pane.Contents[index + 1];
				}
				else if (index > 0)
				{
					dockedDocument.Pane.ActiveContent =
						dockedDocument.Pane.Contents[index - 1];
				}
			}

			if (pane != null && pane.Contents.Contains(dockedDocument))
			{
				// A HideOnClose tab is only hidden; others are closed by the pane, which is then
				// laid out again.
				if (dockedDocument.HideOnClose)
				{
					dockedDocument.DockHandler.Hide();
				}
				else
				{
					pane.CloseContent(dockedDocument);
				}

				pane.PerformLayout();
			}
		}
		
		private void AddSliceToPanel(OLAPSlice olapSlice, TDockPivotSliceDummy dockContent)
		{
			var grid = ((TOLAPAnalysis) GridNormalize);
			// Removing the handler before adding it keeps a slice subscribed once even when it is
			// added to a panel again.
			olapSlice.PropertyChanged -= slice_PropertyChanged;
			olapSlice.PropertyChanged += slice_PropertyChanged;
			// HideOnClose is true only when the grid has no slices at all.
			dockContent.HideOnClose = grid.OLAPSlices.Count() == 0;
			dockContent.Text = olapSlice.DisplayName;
			dockContent.DataContext = olapSlice;
			dockContent.DockHandler.AllowEndUserDocking = false;
			dockContent.OnBeforClose += 
				Document_OnBeforClose;
			// Every slice tab gets the same grid.SliceAnalysis control as content; DataContext
			// records which slice the tab stands for.
			dockContent.Content = grid.SliceAnalysis;
			// The tab is inserted at the slice's position in OLAPSlices within the first
			// document's pane; without such a pane or position it is shown through
			// SetDockContentVisible.
			var index = grid.OLAPSlices.ToList().IndexOf(olapSlice);
			var document = Documents.FirstOrDefault();
			if (document != null && 
                document.DockHandler.Pane != null && 
                index != -1)
			{
				dockContent.DockHandler.ShowAtIndex(
					document.DockHandler.Pane, index, true);
			}
			else
			{
				SetDockContentVisible(dockContent, true);
			}
			if (dockContent.Pane != null)
			{
				dockContent.Pane.AllowDockDragAndDrop = false;
			}
		}

		protected override void Document_OnBeforClose(object sender, EventArgs e)
		{
            TDockPivotSliceDummy dockContent = sender as TDockPivotSliceDummy;

            if (dockContent != null)
            {
                // Clearing Content and Controls detaches the shared SliceAnalysis control from the
                // closing tab, so it does not go with that tab and the other tabs can still show
                // it.
                dockContent.Content = null;
                dockContent.Controls.Clear();
            }
		}

		private void slice_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            var slice = sender as OLAPSlice;
            // A DisplayName change retitles the matching tab; a change from a slice with no tab
            // throws.
            if (e.PropertyName == "DisplayName")
            {
                var dockedSlice = Documents.OfType<TDockPivotSliceDummy>().FirstOrDefault(x => x.DataContext == slice);
                if (slice != null && dockedSlice != null)
                {
                    dockedSlice.Text = slice.DisplayName;
                }
                else
                {
                    throw new ArgumentNullException("There are now tabs for this olapslice");
                }
            }

			if (e.PropertyName == "Image")
			{
				var dockedSlice = Documents.OfType<TDockPivotSliceDummy>().FirstOrDefault(x => x.DataContext == slice);
			    if (slice != null && dockedSlice != null)
			    {
			        // The slice image becomes the tab icon only when it is a Bitmap; any other
			        // image clears the icon.
			        var tmp = slice.Image as Bitmap;
			        dockedSlice.Icon = tmp != null ? Icon.FromHandle(tmp.GetHicon()) : null;
			    }
			    else
			    {
			        throw new ArgumentNullException("There are now tabs for this olapslice");
			    }
			}

		    // A UniqueName change reported by a tracked slice always throws.
		    if (e.PropertyName == "UniqueName")
            {
                throw new Exception("Unable to change UniqueName property!");
            }
        }


		protected override void _Grid_PropertyNameChanged(object sender, PropertyChangedEventArgs e)
		{
			base._Grid_PropertyNameChanged(sender, e);
		}
	    
		private TDockPivotSliceDummy CreateDocPivotSlice()
		{
			return new TDockPivotSliceDummy((TOLAPAnalysis) _Grid);
		}
	}
}
