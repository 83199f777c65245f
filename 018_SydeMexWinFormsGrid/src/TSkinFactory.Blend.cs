using System;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

#if !COREFRAMEWORK
namespace SydeMex.WinForms.Grid
{
  internal partial class TSkinFactory: TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, System.IDisposable
  {
  [MethodImpl(MethodImplOptions.NoInlining)]
  TSettingsFull CreateSettingsBlendDesigner()
  {
     TSettingsFull Result;
     
     Result = new TSettingsFull(Grid);
     
     // OLAPControlSettings:
     // ==========================================
     // ActualOLAPControlSettingsAdditionalButtonHide:
     // ==========================================
     TSettings ActualOLAPControlSettingsAdditionalButtonHideBackground = new TSettings();
     TLines3D ActualOLAPControlSettingsAdditionalButtonHideLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsAdditionalButtonShow = new TSettings();
     TLines3D ActualOLAPControlSettingsAdditionalButtonShowLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsControl = new TSettings();
     TLines3D ActualOLAPControlSettingsControlLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsMenuToolButton = new TSettings();
     TLines3D ActualOLAPControlSettingsMenuToolButtonLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsMenuToolDropDown = new TSettings();
     TLines3D ActualOLAPControlSettingsMenuToolDropDownLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsMenuToolItem = new TSettings();
     TLines3D ActualOLAPControlSettingsMenuToolItemLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsMenuToolItemForImage = new TSettings();
     TLines3D ActualOLAPControlSettingsMenuToolItemForImageLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsMenuToolStrip = new TSettings();
     TLines3D ActualOLAPControlSettingsMenuToolStripLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsTrackBar = new TSettings();
     TLines3D ActualOLAPControlSettingsTrackBarLines3D = new TLines3D();
     TSettings ActualOLAPControlSettingsTrackBarSlider = new TSettings();
     TLines3D ActualOLAPControlSettingsTrackBarSliderLines3D = new TLines3D();
     TLines3D ActualOLAPControlSettingsViewToolUnderMouseLines3D = new TLines3D();
     
     // ActualOLAPControlSettingsAdditionalButtonHide
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsAdditionalButtonHideBackground.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsAdditionalButtonHideBackground.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsAdditionalButtonHideBackground.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonHideBackground.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsAdditionalButtonHideBackground.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonHideBackground.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Lines3D = ActualOLAPControlSettingsAdditionalButtonHideLines3D;
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonHideBackground.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsAdditionalButtonHideBackground.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonHideBackground.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonHideBackground.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsAdditionalButtonHideBackground.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonHideBackground.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsAdditionalButtonHideBackground.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.AdditionalButtonHide = ActualOLAPControlSettingsAdditionalButtonHideBackground;
     
     // ActualOLAPControlSettingsAdditionalButtonShow
     ActualOLAPControlSettingsAdditionalButtonShow.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsAdditionalButtonShow.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsAdditionalButtonShow.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsAdditionalButtonShow.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsAdditionalButtonShow.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsAdditionalButtonShow.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsAdditionalButtonShow.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsAdditionalButtonShow.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonShow.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsAdditionalButtonShow.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonShow.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsAdditionalButtonShow.Lines3D = ActualOLAPControlSettingsAdditionalButtonShowLines3D;
     ActualOLAPControlSettingsAdditionalButtonShow.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonShow.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsAdditionalButtonShow.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonShow.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonShow.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsAdditionalButtonShow.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsAdditionalButtonShow.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsAdditionalButtonShow.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.AdditionalButtonShow = ActualOLAPControlSettingsAdditionalButtonShow;
     
     // ActualOLAPControlSettingsControl
     ActualOLAPControlSettingsControl.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsControl.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsControl.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsControl.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsControl.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsControl.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsControl.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsControl.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsControl.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsControl.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsControl.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsControl.Lines3D = ActualOLAPControlSettingsControlLines3D;
     ActualOLAPControlSettingsControl.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsControl.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsControl.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsControl.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsControl.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsControl.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsControl.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsControl.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.Control = ActualOLAPControlSettingsControl;
     
     // ActualOLAPControlSettingsMenuToolButton
     ActualOLAPControlSettingsMenuToolButton.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsMenuToolButton.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsMenuToolButton.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsMenuToolButton.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsMenuToolButton.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsMenuToolButton.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsMenuToolButton.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsMenuToolButton.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolButton.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolButton.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolButton.Lines3D = ActualOLAPControlSettingsMenuToolButtonLines3D;
     ActualOLAPControlSettingsMenuToolButton.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsMenuToolButton.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolButton.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolButton.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolButton.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolButton.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolButton.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.MenuToolButton = ActualOLAPControlSettingsMenuToolButton;
     
     // ActualOLAPControlSettingsMenuToolDropDown
     ActualOLAPControlSettingsMenuToolDropDown.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsMenuToolDropDown.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsMenuToolDropDown.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsMenuToolDropDown.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsMenuToolDropDown.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsMenuToolDropDown.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsMenuToolDropDown.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsMenuToolDropDown.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolDropDown.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolDropDown.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolDropDown.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolDropDown.Lines3D = ActualOLAPControlSettingsMenuToolDropDownLines3D;
     ActualOLAPControlSettingsMenuToolDropDown.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsMenuToolDropDown.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolDropDown.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolDropDown.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolDropDown.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolDropDown.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolDropDown.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolDropDown.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.MenuToolDropDown = ActualOLAPControlSettingsMenuToolDropDown;
     
     // ActualOLAPControlSettingsMenuToolItem
     ActualOLAPControlSettingsMenuToolItem.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsMenuToolItem.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsMenuToolItem.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsMenuToolItem.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsMenuToolItem.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsMenuToolItem.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsMenuToolItem.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsMenuToolItem.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItem.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItem.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolItem.Lines3D = ActualOLAPControlSettingsMenuToolItemLines3D;
     ActualOLAPControlSettingsMenuToolItem.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItem.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItem.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItem.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolItem.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItem.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolItem.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.MenuToolItem = ActualOLAPControlSettingsMenuToolItem;
     
     // ActualOLAPControlSettingsMenuToolItemForImage
     ActualOLAPControlSettingsMenuToolItemForImage.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsMenuToolItemForImage.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsMenuToolItemForImage.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsMenuToolItemForImage.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsMenuToolItemForImage.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsMenuToolItemForImage.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsMenuToolItemForImage.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsMenuToolItemForImage.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItemForImage.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolItemForImage.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItemForImage.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolItemForImage.Lines3D = ActualOLAPControlSettingsMenuToolItemForImageLines3D;
     ActualOLAPControlSettingsMenuToolItemForImage.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItemForImage.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolItemForImage.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItemForImage.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItemForImage.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolItemForImage.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolItemForImage.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolItemForImage.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.MenuToolItemForImage = ActualOLAPControlSettingsMenuToolItemForImage;
     
     // ActualOLAPControlSettingsMenuToolStrip
     ActualOLAPControlSettingsMenuToolStrip.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsMenuToolStrip.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsMenuToolStrip.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsMenuToolStrip.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsMenuToolStrip.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsMenuToolStrip.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsMenuToolStrip.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsMenuToolStrip.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolStrip.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolStrip.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolStrip.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolStrip.Lines3D = ActualOLAPControlSettingsMenuToolStripLines3D;
     ActualOLAPControlSettingsMenuToolStrip.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsMenuToolStrip.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolStrip.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolStrip.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsMenuToolStrip.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsMenuToolStrip.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsMenuToolStrip.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsMenuToolStrip.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.MenuToolStrip = ActualOLAPControlSettingsMenuToolStrip;
     
     // ActualOLAPControlSettingsTrackBar
     ActualOLAPControlSettingsTrackBar.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsTrackBar.BorderColor = System.Drawing.Color.FromName(@"ActiveBorder");
     ActualOLAPControlSettingsTrackBar.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsTrackBar.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPControlSettingsTrackBar.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsTrackBar.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsTrackBar.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ActualOLAPControlSettingsTrackBar.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsTrackBar.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsTrackBar.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsTrackBar.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsTrackBar.Lines3D = ActualOLAPControlSettingsTrackBarLines3D;
     ActualOLAPControlSettingsTrackBar.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsTrackBar.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsTrackBar.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsTrackBar.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsTrackBar.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsTrackBar.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsTrackBar.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsTrackBar.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.TrackBar = ActualOLAPControlSettingsTrackBar;
     
     // ActualOLAPControlSettingsTrackBarSlider
     ActualOLAPControlSettingsTrackBarSlider.Background = System.Drawing.Color.FromName(@"Control");
     ActualOLAPControlSettingsTrackBarSlider.BorderColor = System.Drawing.Color.FromName(@"DarkBlue");
     ActualOLAPControlSettingsTrackBarSlider.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPControlSettingsTrackBarSlider.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPControlSettingsTrackBarSlider.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPControlSettingsTrackBarSlider.ForeColor = System.Drawing.Color.FromName(@"WindowText");
     ActualOLAPControlSettingsTrackBarSlider.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"LightBlue"), System.Drawing.Color.FromName(@"DarkBlue")};
     ActualOLAPControlSettingsTrackBarSlider.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsTrackBarSlider.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsTrackBarSlider.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsTrackBarSlider.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsTrackBarSlider.Lines3D = ActualOLAPControlSettingsTrackBarSliderLines3D;
     ActualOLAPControlSettingsTrackBarSlider.Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)ActualOLAPControlSettingsTrackBarSlider.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsTrackBarSlider.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsTrackBarSlider.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPControlSettingsTrackBarSlider.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPControlSettingsTrackBarSlider.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPControlSettingsTrackBarSlider.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPControlSettingsTrackBarSlider.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPControlSettings.TrackBarSlider = ActualOLAPControlSettingsTrackBarSlider;
     
     // ActualOLAPControlSettingsViewToolItemUnderMouse
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Background = System.Drawing.Color.FromName(@"Transparent");
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).BorderColor = System.Drawing.Color.FromName(@"Transparent");
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).ForeColor = System.Drawing.Color.FromName(@"Transparent");
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromName(@"Transparent"), System.Drawing.Color.FromName(@"Transparent")};
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Lines3D = ActualOLAPControlSettingsViewToolUnderMouseLines3D;
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Outer = System.Drawing.Color.FromName(@"Transparent");
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TSettingsSelect)Result.OLAPControlSettings.ViewToolItemUnderMouse).SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPControlSettings.ViewToolItemUnderMouse).TextGap = new Padding(2, 2, 2, 2);
     
     // OLAPDockSettings:
     // ==========================================
     // ActualOLAPDockSettingsDocActive:
     // ==========================================
     TDockPanelDocSettings ActualOLAPDockSettingsDocActive = new TDockPanelDocSettings();
     TLines3D ActualOLAPDockSettingsDocActiveLines3D = new TLines3D();
     TDockPanelDocSettings ActualOLAPDockSettingsDocInactive = new TDockPanelDocSettings();
     TLines3D ActualOLAPDockSettingsDocInactiveLines3D = new TLines3D();
     TSettings ActualOLAPDockSettingsFloatWindow = new TSettings();
     TLines3D ActualOLAPDockSettingsFloatWindowLines3D = new TLines3D();
     TSettings ActualOLAPDockSettingsMainBack = new TSettings();
     TLines3D ActualOLAPDockSettingsMainBackLines3D = new TLines3D();
     TLines3D ActualOLAPDockSettingsMouseOverViewLines3D = new TLines3D();
     TDockPanelCaptionSettings ActualOLAPDockSettingsPaneCaptionActive = new TDockPanelCaptionSettings();
     TLines3D ActualOLAPDockSettingsPaneCaptionActiveLines3D = new TLines3D();
     TDockPanelCaptionSettings ActualOLAPDockSettingsPaneCaptionInactive = new TDockPanelCaptionSettings();
     TLines3D ActualOLAPDockSettingsPaneCaptionInactiveLines3D = new TLines3D();
     TDockPanelStripSettings ActualOLAPDockSettingsPaneStrip = new TDockPanelStripSettings();
     TLines3D ActualOLAPDockSettingsPaneStripLines3D = new TLines3D();
     TSettings ActualOLAPDockSettingsSplitter = new TSettings();
     TLines3D ActualOLAPDockSettingsSplitterLines3D = new TLines3D();
     TDockPanelTabSettings ActualOLAPDockSettingsTabActive = new TDockPanelTabSettings();
     TLines3D ActualOLAPDockSettingsTabActiveLines3D = new TLines3D();
     TDockPanelTabSettings ActualOLAPDockSettingsTabInactive = new TDockPanelTabSettings();
     TLines3D ActualOLAPDockSettingsTabInactiveLines3D = new TLines3D();
     TDockPanelHideButtonSettings ActualOLAPDockSettingsToolButton = new TDockPanelHideButtonSettings();
     TLines3D ActualOLAPDockSettingsToolButtonLines3D = new TLines3D();
     
     // ActualOLAPDockSettingsDocActive
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).AllowHyphernation = false;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Lines3D = ActualOLAPDockSettingsDocActiveLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocActive).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).DocActive = ActualOLAPDockSettingsDocActive;
     
     // ActualOLAPDockSettingsDocInactive
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).AllowHyphernation = false;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Lines3D = ActualOLAPDockSettingsDocInactiveLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsDocInactive).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).DocInactive = ActualOLAPDockSettingsDocInactive;
     
     // ActualOLAPDockSettingsFloatWindow
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Lines3D = ActualOLAPDockSettingsFloatWindowLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsFloatWindow).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).FloatWindow = ActualOLAPDockSettingsFloatWindow;
     
     // ActualOLAPDockSettingsMainBack
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Background = System.Drawing.Color.FromArgb(212, 208, 200);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Lines3D = ActualOLAPDockSettingsMainBackLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsMainBack).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).MainBack = ActualOLAPDockSettingsMainBack;
     
     // ActualOLAPDockSettingsMouseOverView
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Lines3D = ActualOLAPDockSettingsMouseOverViewLines3D;
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).MouseOverView.SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)((TSettingsAll)Result).OLAPDockSettings.MouseOverView).TextGap = new Padding(2, 2, 2, 2);
     
     // ActualOLAPDockSettingsPaneCaptionActive
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).BorderColor = System.Drawing.Color.FromArgb(235, 172, 108);
     ActualOLAPDockSettingsPaneCaptionActive.BottomPadding = 2;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Decreases = new Padding(0, 0, 1, 1);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(255, 210, 166), System.Drawing.Color.FromArgb(255, 182, 108), System.Drawing.Color.FromArgb(255, 192, 128)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Gradient.Positions = new float[]{0.0F, 0.4957265F, 0.4978632F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPDockSettingsPaneCaptionActive.LeftPadding = 2;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Lines3D = ActualOLAPDockSettingsPaneCaptionActiveLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPDockSettingsPaneCaptionActive.RightPadding = 2;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionActive).TextGap = new Padding(2, 2, 2, 2);
     ActualOLAPDockSettingsPaneCaptionActive.TopPadding = 2;
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).PaneCaptionActive = ActualOLAPDockSettingsPaneCaptionActive;
     
     // ActualOLAPDockSettingsPaneCaptionInactive
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
     ActualOLAPDockSettingsPaneCaptionInactive.BottomPadding = 2;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Decreases = new Padding(0, 0, 1, 1);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(245, 244, 243), System.Drawing.Color.FromArgb(171, 166, 148), System.Drawing.Color.FromArgb(154, 146, 129), System.Drawing.Color.FromArgb(183, 180, 167)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Gradient.Positions = new float[]{0.0F, 0.4850427F, 0.4935897F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPDockSettingsPaneCaptionInactive.LeftPadding = 2;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Lines3D = ActualOLAPDockSettingsPaneCaptionInactiveLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPDockSettingsPaneCaptionInactive.RightPadding = 2;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneCaptionInactive).TextGap = new Padding(2, 2, 2, 2);
     ActualOLAPDockSettingsPaneCaptionInactive.TopPadding = 2;
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).PaneCaptionInactive = ActualOLAPDockSettingsPaneCaptionInactive;
     
     // ActualOLAPDockSettingsPaneStrip
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Background = System.Drawing.Color.FromArgb(110, 110, 110);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Lines3D = ActualOLAPDockSettingsPaneStripLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsPaneStrip).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).PaneStrip = ActualOLAPDockSettingsPaneStrip;
     
     // ActualOLAPDockSettingsSplitter
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Background = System.Drawing.Color.FromArgb(110, 110, 110);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).BorderColor = System.Drawing.Color.FromArgb(110, 110, 110);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Lines3D = ActualOLAPDockSettingsSplitterLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsSplitter).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).Splitter = ActualOLAPDockSettingsSplitter;
     
     // ActualOLAPDockSettingsTabActive
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).AllowHyphernation = false;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(237, 235, 233), System.Drawing.Color.FromArgb(172, 168, 150), System.Drawing.Color.FromArgb(156, 148, 132), System.Drawing.Color.FromArgb(177, 173, 159)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Gradient.Positions = new float[]{0.0F, 0.4786325F, 0.4807692F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Lines3D = ActualOLAPDockSettingsTabActiveLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabActive).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).TabActive = ActualOLAPDockSettingsTabActive;
     
     // ActualOLAPDockSettingsTabInactive
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).AllowHyphernation = false;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Background = System.Drawing.Color.FromArgb(0, 211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).BorderColor = System.Drawing.Color.FromArgb(0, 246, 246, 246);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Lines3D = ActualOLAPDockSettingsTabInactiveLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsTabInactive).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).TabInactive = ActualOLAPDockSettingsTabInactive;
     
     // ActualOLAPDockSettingsToolButton
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).AlignLine = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).AlignText = System.Drawing.StringAlignment.Center;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Background = System.Drawing.Color.FromArgb(211, 220, 233);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Decreases = new Padding(1, 1, 1, 2);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Gradient).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(237, 235, 233), System.Drawing.Color.FromArgb(172, 168, 150), System.Drawing.Color.FromArgb(156, 148, 132), System.Drawing.Color.FromArgb(177, 173, 159)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Gradient.Positions = new float[]{0.0F, 0.5235043F, 0.5277778F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Lines3D = ActualOLAPDockSettingsToolButtonLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Radiuses.LeftTop = 3;
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Radiuses.RightTop = 3;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPDockSettingsToolButton).TextGap = new Padding(2, 2, 2, 2);
     ((TOLAPDockSettings)((TSettingsAll)Result).OLAPDockSettings).ToolButton = ActualOLAPDockSettingsToolButton;
     
     // OLAPGridSettings:
     // ==========================================
     // ActualOLAPGridSettingsCellData:
     // ==========================================
     TSettings ActualOLAPGridSettingsCellData = new TSettings();
     TLines3D ActualOLAPGridSettingsCellDataLines3D = new TLines3D();
     TSettings ActualOLAPGridSettingsCellDataTotal = new TSettings();
     TLines3D ActualOLAPGridSettingsCellDataTotalLines3D = new TLines3D();
     TSettings ActualOLAPGridSettingsCellGroupSettings = new TSettings();
     TLines3D ActualOLAPGridSettingsCellGroupSettingsLines3D = new TLines3D();
     TSettings ActualOLAPGridSettingsCellLevel = new TSettings();
     TLines3D ActualOLAPGridSettingsCellLevelLines3D = new TLines3D();
     TSettings ActualOLAPGridSettingsCellMember = new TSettings();
     TLines3D ActualOLAPGridSettingsCellMemberLines3D = new TLines3D();
     TSettings ActualOLAPGridSettingsCellMemberTotal = new TSettings();
     TLines3D ActualOLAPGridSettingsCellMemberTotalLines3D = new TLines3D();
     TSettingsSelect ActualOLAPGridSettingsMouseOver = new TSettingsSelect();
     TLines3D ActualOLAPGridSettingsMouseOverLines3D = new TLines3D();
     TSettingsSelect ActualOLAPGridSettingsMouseOverCellLevel = new TSettingsSelect();
     TLines3D ActualOLAPGridSettingsMouseOverCellLevelLines3D = new TLines3D();
     TSettingsSelect ActualOLAPGridSettingsMouseOverCellMember = new TSettingsSelect();
     TLines3D ActualOLAPGridSettingsMouseOverCellMemberLines3D = new TLines3D();
     TSettingsSelect ActualOLAPGridSettingsViewUnderMouseData = new TSettingsSelect();
     TLines3D ActualOLAPGridSettingsViewUnderMouseDataLines3D = new TLines3D();
     
     Result.OLAPGridSettings.AutoScrollBars = true;
     Result.OLAPGridSettings.Background = System.Drawing.Color.FromArgb(140, 140, 140);
     Result.OLAPGridSettings.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     
     // ActualOLAPGridSettingsCellData
     ActualOLAPGridSettingsCellData.AlignLine = System.Drawing.StringAlignment.Center;
     ActualOLAPGridSettingsCellData.AlignText = System.Drawing.StringAlignment.Far;
     ActualOLAPGridSettingsCellData.Background = System.Drawing.Color.FromArgb(120, 120, 120);
     ActualOLAPGridSettingsCellData.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
     ActualOLAPGridSettingsCellData.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPGridSettingsCellData.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPGridSettingsCellData.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPGridSettingsCellData.ForeColor = System.Drawing.Color.FromArgb(230, 230, 230);
     ActualOLAPGridSettingsCellData.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(61, 149, 255), System.Drawing.Color.FromArgb(157, 185, 235)};
     ActualOLAPGridSettingsCellData.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellData.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellData.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellData.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellData.Lines3D = ActualOLAPGridSettingsCellDataLines3D;
     ActualOLAPGridSettingsCellData.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPGridSettingsCellData.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellData.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellData.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellData.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPGridSettingsCellData.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellData.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellData.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.CellData = ActualOLAPGridSettingsCellData;
     
     // ActualOLAPGridSettingsCellDataTotal
     ActualOLAPGridSettingsCellDataTotal.AlignLine = System.Drawing.StringAlignment.Center;
     ActualOLAPGridSettingsCellDataTotal.AlignText = System.Drawing.StringAlignment.Far;
     ActualOLAPGridSettingsCellDataTotal.Background = System.Drawing.Color.FromArgb(200, 200, 200);
     ActualOLAPGridSettingsCellDataTotal.BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
     ActualOLAPGridSettingsCellDataTotal.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPGridSettingsCellDataTotal.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPGridSettingsCellDataTotal.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPGridSettingsCellDataTotal.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
     ActualOLAPGridSettingsCellDataTotal.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(61, 149, 255), System.Drawing.Color.FromArgb(157, 185, 235)};
     ActualOLAPGridSettingsCellDataTotal.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellDataTotal.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellDataTotal.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellDataTotal.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellDataTotal.Lines3D = ActualOLAPGridSettingsCellDataTotalLines3D;
     ActualOLAPGridSettingsCellDataTotal.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPGridSettingsCellDataTotal.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellDataTotal.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellDataTotal.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellDataTotal.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPGridSettingsCellDataTotal.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellDataTotal.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellDataTotal.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.CellDataTotal = ActualOLAPGridSettingsCellDataTotal;
     
     // ActualOLAPGridSettingsCellGroupSettings
     ActualOLAPGridSettingsCellGroupSettings.Background = System.Drawing.Color.FromArgb(255, 255, 255);
     ActualOLAPGridSettingsCellGroupSettings.BorderColor = System.Drawing.Color.FromArgb(100, 120, 155);
     ActualOLAPGridSettingsCellGroupSettings.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPGridSettingsCellGroupSettings.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPGridSettingsCellGroupSettings.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPGridSettingsCellGroupSettings.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPGridSettingsCellGroupSettings.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(255, 238, 194), System.Drawing.Color.FromArgb(255, 238, 194), System.Drawing.Color.FromArgb(147, 182, 231)};
     ActualOLAPGridSettingsCellGroupSettings.Gradient.Positions = new float[]{0.0F, 0.08547009F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellGroupSettings.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 109, 157, 239), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellGroupSettings.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellGroupSettings.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellGroupSettings.InnerLight.WidthPixel = 8;
     ActualOLAPGridSettingsCellGroupSettings.Lines3D = ActualOLAPGridSettingsCellGroupSettingsLines3D;
     ActualOLAPGridSettingsCellGroupSettings.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPGridSettingsCellGroupSettings.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellGroupSettings.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellGroupSettings.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellGroupSettings.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPGridSettingsCellGroupSettings.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellGroupSettings.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellGroupSettings.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.CellGroupSettings = ActualOLAPGridSettingsCellGroupSettings;
     
     // ActualOLAPGridSettingsCellLevel
     ActualOLAPGridSettingsCellLevel.Background = System.Drawing.Color.FromArgb(255, 255, 255);
     ActualOLAPGridSettingsCellLevel.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
     ActualOLAPGridSettingsCellLevel.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPGridSettingsCellLevel.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPGridSettingsCellLevel.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
     ActualOLAPGridSettingsCellLevel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPGridSettingsCellLevel.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(232, 232, 227), System.Drawing.Color.FromArgb(183, 180, 167), System.Drawing.Color.FromArgb(145, 138, 128), System.Drawing.Color.FromArgb(195, 193, 182)};
     ActualOLAPGridSettingsCellLevel.Gradient.Positions = new float[]{0.0F, 0.448718F, 0.4679487F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellLevel.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(100, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellLevel.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellLevel.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellLevel.InnerLight.WidthPixel = 4;
     ActualOLAPGridSettingsCellLevel.Lines3D = ActualOLAPGridSettingsCellLevelLines3D;
     ActualOLAPGridSettingsCellLevel.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPGridSettingsCellLevel.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellLevel.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellLevel.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellLevel.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPGridSettingsCellLevel.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellLevel.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellLevel.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.CellLevel = ActualOLAPGridSettingsCellLevel;
     
     // ActualOLAPGridSettingsCellMember
     ActualOLAPGridSettingsCellMember.Background = System.Drawing.Color.FromArgb(180, 180, 180);
     ActualOLAPGridSettingsCellMember.BorderColor = System.Drawing.Color.FromArgb(132, 128, 113);
     ActualOLAPGridSettingsCellMember.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPGridSettingsCellMember.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPGridSettingsCellMember.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPGridSettingsCellMember.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPGridSettingsCellMember.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(180, 180, 180), System.Drawing.Color.FromArgb(180, 180, 180)};
     ActualOLAPGridSettingsCellMember.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellMember.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellMember.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellMember.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellMember.Lines3D = ActualOLAPGridSettingsCellMemberLines3D;
     ActualOLAPGridSettingsCellMember.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPGridSettingsCellMember.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellMember.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellMember.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellMember.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPGridSettingsCellMember.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellMember.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellMember.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.CellMember = ActualOLAPGridSettingsCellMember;
     
     // ActualOLAPGridSettingsCellMemberTotal
     ActualOLAPGridSettingsCellMemberTotal.Background = System.Drawing.Color.FromArgb(255, 255, 255);
     ActualOLAPGridSettingsCellMemberTotal.BorderColor = System.Drawing.Color.FromArgb(130, 130, 130);
     ActualOLAPGridSettingsCellMemberTotal.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPGridSettingsCellMemberTotal.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPGridSettingsCellMemberTotal.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPGridSettingsCellMemberTotal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPGridSettingsCellMemberTotal.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(180, 180, 180)};
     ActualOLAPGridSettingsCellMemberTotal.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellMemberTotal.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(40, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellMemberTotal.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellMemberTotal.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellMemberTotal.InnerLight.WidthPixel = 4;
     ActualOLAPGridSettingsCellMemberTotal.Lines3D = ActualOLAPGridSettingsCellMemberTotalLines3D;
     ActualOLAPGridSettingsCellMemberTotal.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPGridSettingsCellMemberTotal.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPGridSettingsCellMemberTotal.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellMemberTotal.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPGridSettingsCellMemberTotal.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPGridSettingsCellMemberTotal.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPGridSettingsCellMemberTotal.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsCellMemberTotal.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.CellMemberTotal = ActualOLAPGridSettingsCellMemberTotal;
     
     Result.OLAPGridSettings.DragColor = System.Drawing.Color.FromArgb(0, 0, 255);
     Result.OLAPGridSettings.FocusedBoundColor = System.Drawing.Color.FromArgb(0, 0, 0);
     Result.OLAPGridSettings.LineColor = System.Drawing.Color.FromArgb(172, 168, 153);
     
     // ActualOLAPGridSettingsMouseOver
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Lines3D = ActualOLAPGridSettingsMouseOverLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsMouseOver.SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOver).TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.MouseOver = ActualOLAPGridSettingsMouseOver;
     
     // ActualOLAPGridSettingsMouseOverCellLevel
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).AllowHyphernation = false;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Background = System.Drawing.Color.FromArgb(255, 238, 194);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(201, 200, 195), System.Drawing.Color.FromArgb(180, 177, 174), System.Drawing.Color.FromArgb(218, 218, 214)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Gradient.Positions = new float[]{0.0F, 0.4679487F, 0.4679487F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(255, 192, 128), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Lines3D = ActualOLAPGridSettingsMouseOverCellLevelLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsMouseOverCellLevel.SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellLevel).TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.MouseOverCellLevel = ActualOLAPGridSettingsMouseOverCellLevel;
     
     // ActualOLAPGridSettingsMouseOverCellMember
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Background = System.Drawing.Color.FromArgb(245, 245, 245);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(80, 146, 146, 146), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).InnerLight.WidthPixel = 15;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Lines3D = ActualOLAPGridSettingsMouseOverCellMemberLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 146, 146, 146), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsMouseOverCellMember.SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsMouseOverCellMember).TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.MouseOverCellMember = ActualOLAPGridSettingsMouseOverCellMember;
     
     Result.OLAPGridSettings.SelectedColor = System.Drawing.Color.FromArgb(255, 255, 255);
     Result.OLAPGridSettings.SmoothScroll = false;
     
     // ActualOLAPGridSettingsViewUnderMouseData
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Background = System.Drawing.Color.FromArgb(160, 160, 160);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).BorderColor = System.Drawing.Color.FromArgb(50, 50, 50);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 172, 168, 153), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Lines3D = ActualOLAPGridSettingsViewUnderMouseDataLines3D;
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(50, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPGridSettingsViewUnderMouseData.SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)ActualOLAPGridSettingsViewUnderMouseData).TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPGridSettings.ViewUnderMouseData = ActualOLAPGridSettingsViewUnderMouseData;
     
     // OLAPPivotAppearance:
     // ==========================================
     // ActualOLAPPivotAppearancePivotHierarchyItem:
     // ==========================================
     TSettings ActualOLAPPivotAppearancePivotHierarchyItem = new TSettings();
     TLines3D ActualOLAPPivotAppearancePivotHierarchyItemLines3D = new TLines3D();
     TSettings ActualOLAPPivotAppearancePivotList = new TSettings();
     TLines3D ActualOLAPPivotAppearancePivotListLines3D = new TLines3D();
     TSettings ActualOLAPPivotAppearancePivotMeasureItem = new TSettings();
     TLines3D ActualOLAPPivotAppearancePivotMeasureItemLines3D = new TLines3D();
     TSettings ActualOLAPPivotAppearancePivotMeasurePosition = new TSettings();
     TLines3D ActualOLAPPivotAppearancePivotMeasurePositionLines3D = new TLines3D();
     TLines3D ActualOLAPPivotAppearanceViewDestinationDragLines3D = new TLines3D();
     TLines3D ActualOLAPPivotAppearanceViewNearMouseLines3D = new TLines3D();
     TLines3D ActualOLAPPivotAppearanceViewSeriesUnderMouseLines3D = new TLines3D();
     
     // ActualOLAPPivotAppearancePivotHierarchyItem
     ActualOLAPPivotAppearancePivotHierarchyItem.AlignLine = System.Drawing.StringAlignment.Center;
     ActualOLAPPivotAppearancePivotHierarchyItem.AllowHyphernation = false;
     ActualOLAPPivotAppearancePivotHierarchyItem.Background = System.Drawing.Color.FromArgb(236, 233, 216);
     ActualOLAPPivotAppearancePivotHierarchyItem.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
     ActualOLAPPivotAppearancePivotHierarchyItem.Decreases = new Padding(1, 1, 2, 1);
     ActualOLAPPivotAppearancePivotHierarchyItem.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPPivotAppearancePivotHierarchyItem.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPPivotAppearancePivotHierarchyItem.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPPivotAppearancePivotHierarchyItem.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(195, 193, 182), System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(195, 193, 182)};
     ActualOLAPPivotAppearancePivotHierarchyItem.Gradient.Positions = new float[]{0.0F, 0.5320513F, 1.0F};
     ((TGradientColor)ActualOLAPPivotAppearancePivotHierarchyItem.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotHierarchyItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotHierarchyItem.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotHierarchyItem.Lines3D = ActualOLAPPivotAppearancePivotHierarchyItemLines3D;
     ActualOLAPPivotAppearancePivotHierarchyItem.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPPivotAppearancePivotHierarchyItem.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotHierarchyItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotHierarchyItem.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPPivotAppearancePivotHierarchyItem.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPPivotAppearancePivotHierarchyItem.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotHierarchyItem.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotHierarchyItem.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPPivotAppearance.PivotHierarchyItem = ActualOLAPPivotAppearancePivotHierarchyItem;
     
     // ActualOLAPPivotAppearancePivotList
     ActualOLAPPivotAppearancePivotList.AlignLine = System.Drawing.StringAlignment.Center;
     ActualOLAPPivotAppearancePivotList.AlignText = System.Drawing.StringAlignment.Center;
     ActualOLAPPivotAppearancePivotList.Background = System.Drawing.Color.FromArgb(150, 150, 150);
     ActualOLAPPivotAppearancePivotList.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
     ActualOLAPPivotAppearancePivotList.Decreases = new Padding(0, 0, 0, 0);
     ActualOLAPPivotAppearancePivotList.FillType = SydeMex.Common.TFillType.gtUsual ;
     ActualOLAPPivotAppearancePivotList.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPPivotAppearancePivotList.ForeColor = System.Drawing.Color.FromArgb(105, 105, 105);
     ActualOLAPPivotAppearancePivotList.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
     ActualOLAPPivotAppearancePivotList.Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPPivotAppearancePivotList.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotList.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotList.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotList.Lines3D = ActualOLAPPivotAppearancePivotListLines3D;
     ActualOLAPPivotAppearancePivotList.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPPivotAppearancePivotList.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotList.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotList.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)ActualOLAPPivotAppearancePivotList.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotList.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotList.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotList.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPPivotAppearance.PivotList = ActualOLAPPivotAppearancePivotList;
     
     // ActualOLAPPivotAppearancePivotMeasureItem
     ActualOLAPPivotAppearancePivotMeasureItem.AlignLine = System.Drawing.StringAlignment.Center;
     ActualOLAPPivotAppearancePivotMeasureItem.AllowHyphernation = false;
     ActualOLAPPivotAppearancePivotMeasureItem.Background = System.Drawing.Color.FromArgb(236, 233, 216);
     ActualOLAPPivotAppearancePivotMeasureItem.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
     ActualOLAPPivotAppearancePivotMeasureItem.Decreases = new Padding(1, 1, 2, 1);
     ActualOLAPPivotAppearancePivotMeasureItem.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPPivotAppearancePivotMeasureItem.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ActualOLAPPivotAppearancePivotMeasureItem.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPPivotAppearancePivotMeasureItem.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(195, 193, 182), System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(195, 193, 182)};
     ActualOLAPPivotAppearancePivotMeasureItem.Gradient.Positions = new float[]{0.0F, 0.4957265F, 1.0F};
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasureItem.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotMeasureItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasureItem.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotMeasureItem.Lines3D = ActualOLAPPivotAppearancePivotMeasureItemLines3D;
     ActualOLAPPivotAppearancePivotMeasureItem.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasureItem.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotMeasureItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasureItem.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotMeasureItem.Radiuses.LeftBottom = 7;
     ActualOLAPPivotAppearancePivotMeasureItem.Radiuses.RightBottom = 7;
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasureItem.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPPivotAppearancePivotMeasureItem.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasureItem.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotMeasureItem.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPPivotAppearance.PivotMeasureItem = ActualOLAPPivotAppearancePivotMeasureItem;
     
     // ActualOLAPPivotAppearancePivotMeasurePosition
     ActualOLAPPivotAppearancePivotMeasurePosition.AlignLine = System.Drawing.StringAlignment.Center;
     ActualOLAPPivotAppearancePivotMeasurePosition.AllowHyphernation = false;
     ActualOLAPPivotAppearancePivotMeasurePosition.Background = System.Drawing.Color.FromArgb(236, 233, 216);
     ActualOLAPPivotAppearancePivotMeasurePosition.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
     ActualOLAPPivotAppearancePivotMeasurePosition.Decreases = new Padding(1, 1, 2, 1);
     ActualOLAPPivotAppearancePivotMeasurePosition.FillType = SydeMex.Common.TFillType.gtToBottom ;
     ActualOLAPPivotAppearancePivotMeasurePosition.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
     ActualOLAPPivotAppearancePivotMeasurePosition.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ActualOLAPPivotAppearancePivotMeasurePosition.Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(200, 198, 188), System.Drawing.Color.FromArgb(251, 251, 251), System.Drawing.Color.FromArgb(251, 251, 251), System.Drawing.Color.FromArgb(200, 198, 188)};
     ActualOLAPPivotAppearancePivotMeasurePosition.Gradient.Positions = new float[]{0.0F, 0.4935897F, 0.4957265F, 1.0F};
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasurePosition.InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotMeasurePosition.InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasurePosition.InnerLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotMeasurePosition.Lines3D = ActualOLAPPivotAppearancePivotMeasurePositionLines3D;
     ActualOLAPPivotAppearancePivotMeasurePosition.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasurePosition.OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ActualOLAPPivotAppearancePivotMeasurePosition.OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasurePosition.OutingLight).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotMeasurePosition.Radiuses.LeftBottom = 7;
     ActualOLAPPivotAppearancePivotMeasurePosition.Radiuses.RightBottom = 7;
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasurePosition.Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ActualOLAPPivotAppearancePivotMeasurePosition.Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)ActualOLAPPivotAppearancePivotMeasurePosition.Shadow).Positions = new float[]{0.0F, 1.0F};
     ActualOLAPPivotAppearancePivotMeasurePosition.TextGap = new Padding(2, 2, 2, 2);
     Result.OLAPPivotAppearance.PivotMeasurePosition = ActualOLAPPivotAppearancePivotMeasurePosition;
     
     Result.OLAPPivotAppearance.ShowDragDropTarget = true;
     Result.OLAPPivotAppearance.TreeQuickSearch = false;
     
     // ActualOLAPPivotAppearanceViewDestinationDrag
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Background = System.Drawing.Color.FromArgb(220, 220, 220);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Decreases = new Padding(0, 0, 0, 0);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).FillType = SydeMex.Common.TFillType.gtUsual ;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Gradient.Positions = new float[]{0.0F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(180, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).InnerLight.WidthPixel = 10;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Lines3D = ActualOLAPPivotAppearanceViewDestinationDragLines3D;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Outer = System.Drawing.Color.FromArgb(255, 128, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((TSettingsSelect)Result.OLAPPivotAppearance.ViewDestinationDrag).SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewDestinationDrag).TextGap = new Padding(2, 2, 2, 2);
     
     // ActualOLAPPivotAppearanceViewNearMouse
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Background = System.Drawing.Color.FromArgb(128, 128, 128);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).BorderColor = System.Drawing.Color.FromArgb(105, 105, 105);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Decreases = new Padding(1, 1, 2, 1);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(169, 169, 169), System.Drawing.Color.FromArgb(219, 218, 211), System.Drawing.Color.FromArgb(169, 169, 169)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Gradient.Positions = new float[]{0.0F, 0.491453F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Lines3D = ActualOLAPPivotAppearanceViewNearMouseLines3D;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(50, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).OutingLight.WidthPixel = 2;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Radiuses.LeftBottom = 7;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Radiuses.RightBottom = 7;
     ((TSettingsSelect)Result.OLAPPivotAppearance.ViewNearMouse).SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewNearMouse).TextGap = new Padding(2, 2, 2, 2);
     
     // ActualOLAPPivotAppearanceViewSeriesUnderMouse
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).BorderColor = System.Drawing.Color.FromArgb(105, 105, 105);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Decreases = new Padding(3, 3, 3, 0);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).FillType = SydeMex.Common.TFillType.gtToBottom ;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Font = new System.Drawing.Font(@"Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 204);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Gradient.Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(169, 169, 169), System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(169, 169, 169)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Gradient.Positions = new float[]{0.0F, 0.4700855F, 1.0F};
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).InnerLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).InnerLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).InnerLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Lines3D = ActualOLAPPivotAppearanceViewSeriesUnderMouseLines3D;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).OutingLight).Colors = new System.Drawing.Color[]{System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).OutingLight.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).OutingLight).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Radiuses.LeftBottom = 3;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Radiuses.LeftTop = 3;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Radiuses.RightBottom = 3;
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Radiuses.RightTop = 3;
     ((TSettingsSelect)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).SelectMode = SydeMex.Common.TSelectMode.None;
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Shadow).Colors = new System.Drawing.Color[]{System.Drawing.Color.Empty, System.Drawing.Color.Empty};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Shadow.Offset = new System.Drawing.Point(0, 0);
     ((TGradientColor)((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).Shadow).Positions = new float[]{0.0F, 1.0F};
     ((SydeMex.Common.TSettings)Result.OLAPPivotAppearance.ViewSeriesUnderMouse).TextGap = new Padding(2, 2, 2, 2);
     
     SetSelectAndFocused((TSettingsAll)Result);
     return Result;
  }
  }
}
#endif
