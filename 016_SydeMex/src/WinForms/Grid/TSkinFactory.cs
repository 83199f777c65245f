/*
 * Builds the grid's skin settings: each skin type maps to a designer-built settings set, with Blue
 * as the default and fallback. For Blue, Gray and unrecognised types, the pivot list colors are
 * overwritten afterwards; the other skins keep their designer pivot colors.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml.Serialization;

using SydeMex.Common;


namespace SydeMex.WinForms.Grid
{
  internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, IDisposable
  {

    public TSkinFactory(TOLAPControlGeneral AGrid)
      : base(AGrid)
    {
    }

    public override TSkinType DefaultSkinType
    {
      get
      {
        return TSkinType.Blue;
      }
    }

    internal TSettingsAll GetSettingsAll()
    {
      // Each call builds a fresh settings object from the grid rather than reusing a cached one.
      return new TSettingsFull(Grid);
    }


    protected override TSettingsFull GetSkinnedSettings(TSkinType ASkinType)
    {
      TSettingsAll lSettingsAll = null;

      switch (ASkinType)
      {
        case TSkinType.Blend:
          lSettingsAll = CreateSettingsBlendDesigner();
          break;
        case TSkinType.Blue:
          lSettingsAll = CreateSettingsBlueDesigner();
          // The cast needs the Pivot entry to be a TOLAPPivotAppearance, or it throws
          // InvalidCastException.
          SetPivotDefaults((TOLAPPivotAppearance)lSettingsAll.Properties[TSettingElement.Pivot]);
          break;
        case TSkinType.DarkBlue:
          lSettingsAll = CreateSettingsDarkBlueDesigner();
          break;
        case TSkinType.ExtraRounded:
          lSettingsAll = CreateSettingsExtraRoundedDesigner();
          break;
        case TSkinType.Gray:
          lSettingsAll = CreateSettingsGrayDesigner();
          SetPivotDefaults((TOLAPPivotAppearance)lSettingsAll.Properties[TSettingElement.Pivot]);
          break;
        // Any unlisted skin type falls back to the Blue settings, pivot patch included, so the
        // result matches an explicit Blue request.
        default:
          lSettingsAll = CreateSettingsBlueDesigner();
          SetPivotDefaults((TOLAPPivotAppearance)lSettingsAll.Properties[TSettingElement.Pivot]);
          break;
      }

      // The cast assumes each CreateSettings...Designer method returns a TSettingsFull; any other TSettingsAll
      // subtype throws InvalidCastException here.
      return (TSettingsFull)lSettingsAll;
    }


    private void SetPivotDefaults(TOLAPPivotAppearance apivotappearance)
    {
      // Changes the appearance object held in Properties, so the settings returned to the caller
      // carry these colors.
      apivotappearance.PivotList.Background = Color.White;
      apivotappearance.PivotList.ForeColor = Color.LightGray;
    }

  }
}
