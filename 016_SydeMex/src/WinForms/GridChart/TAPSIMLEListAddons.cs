/*
 * Builds and lays out a vertical list of addon boxes, keyed by addon type. The two static
 * factories follow the same order: add the boxes, set each box's Parent and register it in Dict,
 * call Init, then give each box its start text. Init forwards the grid to every container and
 * gives changer boxes drag-and-drop handling through Manager. Layout stacks the visible containers
 * from the top and records the total height in MinSize. Settings returns the export settings when
 * set, otherwise the grid's appearance entry for modificator containers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SydeMex.WinForms.GridChart
{
    class TAPSIMLEListAddons : TAPSIMPLEListControls<TAddonPlaceBox>
    {
        int fChangerTextWidth = 0;

        /// <summary>
        /// Filled by the factories with Dictionary.Add, which throws on a duplicate addon type, so
        /// each type may be registered only once per list.
        /// </summary>
        Dictionary<TAddonType, TAddonPlaceBox> fDict = new Dictionary<TAddonType, TAddonPlaceBox>();

        /// <summary>
        /// When non-null, this takes precedence in Settings; AssignExportSettings sets it.
        /// </summary>
        public SydeMex.Common.ISettings SettingsExport;

        public SydeMex.Common.ISettings SettingsHierarhcy = null;

        public SydeMex.Common.ISettings SettingsMeasure = null;

        public SydeMex.Common.ISettings SettingsContainer = null;

        public SydeMex.Common.ISettings SettingsContainers = null;

        public SydeMex.Common.ISettings SettingsModificator = null;

        public SydeMex.Common.ISettings SettingsModificatorSettings = null;

        /// <summary>
        /// The base is disposed first, then the dictionary is emptied so it no longer holds the
        /// boxes.
        /// </summary>
        protected override void Dispose(bool AClose)
        {
            base.Dispose(AClose);
            fDict.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, so callers that change it change this list's lookup.
        /// </summary>
        internal Dictionary<TAddonType, TAddonPlaceBox> Dict { get { return fDict; } }


        internal void Add(TAddonPlaceBoxChanger tAddonPlaceBoxChanger)
        {
            base.Add(tAddonPlaceBoxChanger);
        }

        /// <summary>
        /// The base is initialised before the containers; only containers that are
        /// TAddonPlaceBoxChanger get drag-and-drop methods.
        /// </summary>
        public override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);
            foreach (IAPContainer c in APControls)
            {
                c.Init(AGrid);
                if (c is TAddonPlaceBoxChanger)
                {
                    Manager.AssignedDragDropMethods((TAddonPlaceBoxChanger)c);
                }
            }
        }

        public TAPSIMLEListAddons()
            : base(TPivotPanelType.pptChangerList, TPivotPanelType.pptChangerMain)
        {
            // With no padding of its own, layout offsets come only from GetPadding.
            Padding = Padding.Empty;
        }

        /// <summary>
        /// Lazily filters APControls on each enumeration, so it reflects the list at the time it is
        /// read.
        /// </summary>
        internal IEnumerable<TAddonPlaceBox> Boxes
        {
            get
            {
                foreach (IAPContainer a in APControls)
                {
                    if (a is TAddonPlaceBox)
                        yield return (TAddonPlaceBox)a;
                }
            }
        }

        public int ChangerTextWidth { get { return fChangerTextWidth; } }

        /// <summary>
        /// Layout runs before the base step, then every container is sent APMouseLeave.
        /// </summary>
        public override void EndLayoutAction()
        {
            ReLayoutToBottom();
            base.EndLayoutAction();
            
            foreach (IAPContainer c in APControls)
            {
                c.APMouseLeave(EventArgs.Empty);
            }
        }

        protected override void ReLayout()
        {
            ReLayoutToBottom();
        }

        /// <summary>
        /// Places the visible containers one below the other at full inner width; hidden ones take
        /// no space. For example, with padding 4 on each side and Width 200, each box is 190 wide
        /// and starts at Left 5. Heights of 30 and 40 give tops of 5 and 35, and MinSize height
        /// ends at 75. Iterating a ToArray snapshot keeps the loop independent of the live list.
        /// </summary>
        protected override void ReLayoutToBottom()
        {
            if (APControls == null)
                return;

            Padding lPadding = GetPadding();
            int lTop = lPadding.Top;
            
            // Despite its name, lHeight holds the width given to each container.
            int lHeight = Width - lPadding.Horizontal - 2;

            foreach (IAPContainer ap in APControls.ToArray())
            {
                if (ap.Visible)
                {
                    ap.BeginLayout();
                    ap.Left = lPadding.Left + 1;
                    ap.Top = lTop + 1;
                    ap.Width = lHeight;
                    ap.Height = ap.RecomendedSize.Height;
                    ap.EndLayout();
                    lTop += ap.Height;
                }
                
            }
            MinSize = new System.Drawing.Size(0, lTop);
        }


        public override SydeMex.Common.ISettings Settings
        {
            get 
            {
                if (SettingsExport != null)
                    return SettingsExport;

                return Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorContainers];
            }
        }

        internal void Add(TAddonPanelChangerSettings tAddonPanelChangerSettings)
        {
            base.Add(tAddonPanelChangerSettings);
        }

        /// <summary>
        /// Color and ColorFore share one settings panel type. The cast in the loop relies on every
        /// control added here being a TAddonPanelChangerSettings. Start texts are assigned only
        /// after Init.
        /// </summary>
        internal static TAPSIMLEListAddons GetListChangerSettings(TOLAPControlGeneral AGrid)
        {
            TAPSIMLEListAddons result = new TAPSIMLEListAddons();
            result.Add(new TAddonPanelChangerSettings(TAddonType.Color, TPivotPanelType.pptChangerColorSettings));
            result.Add(new TAddonPanelChangerSettings(TAddonType.ColorFore, TPivotPanelType.pptChangerColorSettings));
            result.Add(new TAddonPanelChangerSettings(TAddonType.Size, TPivotPanelType.pptChangerSizeSettings));
            result.Add(new TAddonPanelChangerSettings(TAddonType.Shape, TPivotPanelType.pptChangerShapeSettings));
            
            foreach (TAddonPanelChangerSettings c in result.APControls)
            {
                c.Parent = result;
                result.Dict.Add(c.AddonType, c);
            }
            result.Init(AGrid);
            result.Dict[TAddonType.Color].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.Color);
            result.Dict[TAddonType.ColorFore].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.ColorFore);
            result.Dict[TAddonType.Size].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.Size);
            result.Dict[TAddonType.Shape].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.Shape);
            return result;
        }

        /// <summary>
        /// Builds five changer boxes, adding Details to the four settings types, and registers them
        /// through Boxes rather than a cast over APControls.
        /// </summary>
        internal static TAPSIMLEListAddons GetListChanger(TOLAPControlGeneral AGrid)
        {
            TAPSIMLEListAddons result = new TAPSIMLEListAddons();
            result.Add(new TAddonPlaceBoxChanger(TAddonType.Color, TPivotPanelType.pptChangerColor));
            result.Add(new TAddonPlaceBoxChanger(TAddonType.ColorFore, TPivotPanelType.pptChangerColorFore));
            result.Add(new TAddonPlaceBoxChanger(TAddonType.Size, TPivotPanelType.pptChangerSize));
            result.Add(new TAddonPlaceBoxChanger(TAddonType.Shape, TPivotPanelType.pptChangerShape));
            result.Add(new TAddonPlaceBoxChanger(TAddonType.Details, TPivotPanelType.pptChangerDetails));
            foreach (TAddonPlaceBox c in result.Boxes)
            {
                c.Parent = result;
                result.Dict.Add(c.AddonType, c);
            }
            result.Init(AGrid);
            result.Dict[TAddonType.Color].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Color);
            result.Dict[TAddonType.ColorFore].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.ColorFore);
            result.Dict[TAddonType.Size].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Size);
            result.Dict[TAddonType.Shape].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Shape);
            result.Dict[TAddonType.Details].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Details);
            return result;
        }

        /// <summary>
        /// SettingsExport, SettingsContainer and SettingsContainers all receive ModificatorCustom;
        /// SettingsModificator and SettingsModificatorSettings are left unchanged. Once called with
        /// a non-null ModificatorCustom, Settings returns it instead of the grid appearance.
        /// </summary>
        internal void AssignExportSettings(TExportOptions AOptions)
        {
            SettingsExport = AOptions.ModificatorCustom;
            SettingsHierarhcy = AOptions.ModificatorHierarchy;
            SettingsMeasure = AOptions.ModificatorMeasure;
            SettingsContainer = AOptions.ModificatorCustom;
            SettingsContainers = AOptions.ModificatorCustom;
        }
    }
}
