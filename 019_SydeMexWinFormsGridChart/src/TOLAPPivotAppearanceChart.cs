/*
 * Extends the pivot appearance with settings for measures, measure groups and modificator
 * elements. The constructor registers a TSettings entry for each of ten TPivotElement keys, and
 * each property reads or replaces one entry through the inherited indexer. Reset restores the base
 * appearance and then applies SetWithoutImage to the pivot list and the measure group list.
 * Several internal properties are aliases that share a single key.
 */
namespace SydeMex.WinForms.GridChart
{
  using SydeMex.Common;
  using SydeMex.CommonChart;

  public class TOLAPPivotAppearanceChart : TOLAPPivotAppearance
  {
    public TOLAPPivotAppearanceChart()
      : base()
    {
      // These ten keys are the ones the properties below read and write; each starts as its own
      // fresh TSettings.
      Properties.Add(TPivotElement.Measure, new TSettings());
      Properties.Add(TPivotElement.MeasureGroup, new TSettings());
      Properties.Add(TPivotElement.MeasureGroupCreator, new TSettings());
      Properties.Add(TPivotElement.MeasureGroupList, new TSettings());
      Properties.Add(TPivotElement.MeasureList, new TSettings());
      Properties.Add(TPivotElement.ModificatorContainer, new TSettings());
      Properties.Add(TPivotElement.ModificatorContainers, new TSettings());
      Properties.Add(TPivotElement.ModificatorItem, new TSettings());
      Properties.Add(TPivotElement.ModificatorCustom, new TSettings());
      Properties.Add(TPivotElement.MeasureItem, new TSettings());
    }

    /// <summary>
    /// SetWithoutImage is called after base.Reset, so it acts on the entries as the base reset
    /// leaves them.
    /// </summary>
    internal override void Reset()
    {
      base.Reset();
      // PivotList comes from the base class; PivotMeasureGroupList is the internal entry declared
      // below.
      TSkinFactoryBase.SetWithoutImage(PivotList, PivotMeasureGroupList);
    }

    public TSettings PivotMeasureItem
    {
      get { return this[TPivotElement.MeasureItem]; }
      set { this[TPivotElement.MeasureItem] = value; }
    }
    public TSettings PivotMeasure
    {
      get { return this[TPivotElement.Measure]; }
      set { this[TPivotElement.Measure] = value; }
    }
    public TSettings PivotMeasureGroup
    {
      get { return this[TPivotElement.MeasureGroup]; }
      set { this[TPivotElement.MeasureGroup] = value; }
    }
    /// <summary>
    /// Internal only; its main use in this class is as the second argument that Reset passes to
    /// SetWithoutImage.
    /// </summary>
    internal TSettings PivotMeasureGroupList
    {
      get { return this[TPivotElement.MeasureGroupList]; }
      set { this[TPivotElement.MeasureGroupList] = value; }
    }
    public TSettings PivotMeasureGroupCreator
    {
      get { return this[TPivotElement.MeasureGroupCreator]; }
      set { this[TPivotElement.MeasureGroupCreator] = value; }
    }
    public TSettings ModificatorContainer
    {
      get { return this[TPivotElement.ModificatorContainer]; }
      set { this[TPivotElement.ModificatorContainer] = value; }
    }
    public TSettings ModificatorContainers
    {
      get { return this[TPivotElement.ModificatorContainers]; }
      set { this[TPivotElement.ModificatorContainers] = value; }
    }
    public TSettings ModificatorItem
    {
      get { return this[TPivotElement.ModificatorItem]; }
      set { this[TPivotElement.ModificatorItem] = value; }
    }
    public TSettings ModificatorCustom
    {
      get { return this[TPivotElement.ModificatorCustom]; }
      set { this[TPivotElement.ModificatorCustom] = value; }
    }
    /// <summary>
    /// ModificatorCustomColor, Gradient, Size and Shape all use the ModificatorCustom key, so they
    /// return the same entry as ModificatorCustom, and assigning through any one of them replaces
    /// what all five return.
    /// </summary>
    internal TSettings ModificatorCustomColor
    {
      get { return this[TPivotElement.ModificatorCustom]; }
      set { this[TPivotElement.ModificatorCustom] = value; }
    }
    internal TSettings ModificatorCustomGradient
    {
      get { return this[TPivotElement.ModificatorCustom]; }
      set { this[TPivotElement.ModificatorCustom] = value; }
    }
    internal TSettings ModificatorCustomSize
    {
      get { return this[TPivotElement.ModificatorCustom]; }
      set { this[TPivotElement.ModificatorCustom] = value; }
    }
    internal TSettings ModificatorCustomShape
    {
      get { return this[TPivotElement.ModificatorCustom]; }
      set { this[TPivotElement.ModificatorCustom] = value; }
    }
  }
}
