/*
 * Chart version of the OLAP dock panel that adds two dockable contents to the base set:
 * modificators and modificator settings. Both are built once in the constructor. Afterwards they
 * are returned by the pivot-type lookup, by layout restore from a persist string and by the Show
 * properties. CloseAllContents detaches them before the base closes the rest, and
 * LoadDockStateInner chooses a layout resource for each dock state.
 */
using System.Windows.Forms;
using System.Drawing;
using SydeMex.WinForms.Docking;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
  internal class TOLAPDockPanelChart : TOLAPDockPanel
  {

    TDockModificator _Modificators;
    TDockModificatorSettings _ModificatorsSettings;


    public TDockModificator Modificators
    {
      get { return _Modificators; }
    }

    public TDockModificatorSettings ModificatorsSettings
    {
      get { return _ModificatorsSettings; }
    }

    /// <summary>
    /// Any other type falls through to the base panel's contents.
    /// </summary>
    internal override SydeMex.WinForms.Docking.IDockContent GetDockContentInner(TPivotType AType)
    {
      switch (AType)
      {
        case TPivotType.ptModificator: return Modificators;
        case TPivotType.ptModificatorSettings: return ModificatorsSettings;
        default: return base.GetDockContentInner(AType);
      }
    }

    public TOLAPDockPanelChart(TOLAPControlGeneral AGrid, TPanelTransparent APPanel) 
      : base(AGrid, APPanel) 
    {
      CreatePanelAddons();
    }

    private void CreatePanelAddons()
    {
      // Both contents are bound to GridNormalize, take their tab text from their localized caption
      // and have HideOnClose set.
      _Modificators = new TDockModificator();
      _Modificators.Text = TCommonGC.GetStringCG("mdModificators");

      _Modificators.Image = TCommonGC.GetResBitmap("Modificators");

      _Modificators.Grid = GridNormalize;

      _Modificators.TabText = _Modificators.Text;
      _Modificators.HideOnClose = true;

      _ModificatorsSettings = new TDockModificatorSettings();
      _ModificatorsSettings.Text = TCommonGC.GetStringCG("mdModificatorsSettings");

      _ModificatorsSettings.Image = TCommonGC.GetResBitmap("ModificatorsSettings");

      _ModificatorsSettings.Grid = GridNormalize;

      _ModificatorsSettings.TabText = _ModificatorsSettings.Text;
      _ModificatorsSettings.HideOnClose = true;
    }

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.Browsable(false)]
    public bool ShowModificators
    {
      get
      {
        return PresentOn(_Modificators);
      }
      set
      {
        SetDockContentVisible(_Modificators, value);
      }
    }

    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.Browsable(false)]
    public bool ShowModificatorsSettings
    {
      get
      {
        return PresentOn(_ModificatorsSettings);
      }
      set
      {
        SetDockContentVisible(_ModificatorsSettings, value);
      }
    }
    protected override SydeMex.WinForms.Docking.IDockContent GetContentFromPersistString(string persistString)
    {
      // Persist strings are compared with the full type names, so a restored layout reuses the
      // existing instances and does not create new ones.
      if (persistString == typeof(TDockModificator).ToString())
      {
        return Modificators;
      }
      if (persistString == typeof(TDockModificatorSettings).ToString())
      {
        return ModificatorsSettings;
      }
      return base.GetContentFromPersistString(persistString);
    }

    protected override void CloseAllContents()
    {
      // The extra contents are detached first; the base then closes its own contents.
      _Modificators.DockPanel = null;
      _ModificatorsSettings.DockPanel = null;
      base.CloseAllContents();
    }

    internal override void LoadDockStateInner(TDockState ADockState)
    {
      switch (ADockState)
      {
        // dsNone loads from an empty resource name, and every state not listed uses the
        // DockChartOWC layout.
        case TDockState.dsNone:
          {
            LoadFromResource(string.Empty);
            break;
          }
        case TDockState.dsDataOnly:
          {
            LoadFromResource("DockChartDataOnly");
            break;
          }
        case TDockState.dsPivotOnly:
          {
            LoadFromResource("DockChartPivotOnly");
            break;
          }
        default:
          {
            LoadFromResource("DockChartOWC");
            break;
          }
      }
    }
  }
}
