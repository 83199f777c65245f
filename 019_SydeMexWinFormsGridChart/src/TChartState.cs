/*
 * Copies chart presentation settings out of a TOLAPChart into string-keyed dictionaries that can
 * be written as XML, and later applies them back to a chart. TChartState.LoadFrom reads the
 * chart's settings pool and colours pool, keying measures and members by their UniqueName.
 * TChartState.LoadTo resolves those names against the current chart and applies what it finds.
 * TChartStateAppearance does the same for the X and Y zoom factors. Both classes hand XML reading
 * and writing to TxmlSerializator, and LoadFrom or deserialization must fill the dictionaries
 * before LoadTo enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using SydeMex.CommonChart;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
#region mAIN
public class TChartState : System.Xml.Serialization.IXmlSerializable
   {
      /// <summary>
      /// Keyed by measure UniqueName, and the only dictionary that ContainsData checks.
      /// </summary>
      public XmlSerializableDictionary<string, TChartView> PrefferedChartView;
      public XmlSerializableDictionary<string, TOLAPChartSettingAppearance> OLAPChartSettingAppearance;
      public XmlSerializableDictionary<string, TChartSettingSeries> ChartSettingSeries;
      public XmlSerializableDictionary<string, Color> MeasuresColor;
      public XmlSerializableDictionary<string, Color> MembersColor;
      public XmlSerializableDictionary<string, TMarkerType> MembersMarkerType;
      public XmlSerializableDictionary<string, TGradientColor> MeasuresGradient;
      Dictionary<TMember, float> _MemberMult;
      Dictionary<TMeasure, TMultiply> _MeasureMult;
      Dictionary<TMember, TMarkerType> _MemberMarkerType;
      bool _OnlyGraphicalPart;
      #region IXmlSerializable Members

      System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
      {
         // Null is the usual IXmlSerializable answer, since ReadXml and WriteXml produce the XML
         // layout through TxmlSerializator.
         return null;
      }

      void System.Xml.Serialization.IXmlSerializable.ReadXml(XmlReader reader)
      {
                        TxmlSerializator.DeSerialize(reader, this);
      }

      void System.Xml.Serialization.IXmlSerializable.WriteXml(XmlWriter writer)
      {
         TxmlSerializator.Serialize(writer, this);
      }
      #endregion

      /// <summary>
      /// Every call recreates all seven dictionaries, so earlier contents are discarded. With
      /// OnlyGraphicalPart true they stay empty, and a later LoadTo then changes nothing and skips
      /// EndChange.
      /// </summary>
      internal void LoadFrom(TOLAPChart grid, bool OnlyGraphicalPart)
      {
                                _OnlyGraphicalPart = OnlyGraphicalPart;
         PrefferedChartView = new XmlSerializableDictionary<string, TChartView>();
         MeasuresColor = new XmlSerializableDictionary<string, Color>();
         MeasuresGradient = new XmlSerializableDictionary<string, TGradientColor>();
         MembersColor = new XmlSerializableDictionary<string, Color>();
         MembersMarkerType = new XmlSerializableDictionary<string, TMarkerType>();
         ChartSettingSeries = new XmlSerializableDictionary<string, TChartSettingSeries>();
         OLAPChartSettingAppearance = new XmlSerializableDictionary<string, TOLAPChartSettingAppearance>();

         if (!OnlyGraphicalPart)
         {
            TChartSettingsPool SettingsPool = grid.ChartsInternalGrid.SettingsPool;
            TColorsPool ColorsPool = grid.ChartsInternalGrid.ColorsPool;
            foreach (TMeasure measure in grid.Measures)
            {
               // Only measures with an explicitly stored preferred view are recorded.
               if (SettingsPool.ContainsPrefferedPlotView(measure))
                  PrefferedChartView.Add(measure.UniqueName, SettingsPool.GetPrefferedPlotView(measure));
               if (ColorsPool.UsingValue.ContainsKey(measure))
               {
                  // The pool holds an untyped object. A Color goes to MeasuresColor, a
                  // TGradientColor goes to MeasuresGradient, and a value of any other type is not
                  // saved.
                  object color = ColorsPool.UsingValue[measure];
                  if (color is Color) MeasuresColor.Add(measure.UniqueName, (Color)color);
                  if (color is TGradientColor) MeasuresGradient.Add(measure.UniqueName, (TGradientColor)color);

               }
            }

            foreach (TDimension dimension in grid.Dimensions)
            {
               foreach (THierarchy hierarchy in dimension.Hierarchies)
               {
                  // Only hierarchies whose State has the AxisProcessing flag are walked, so
                  // members of other hierarchies keep no colours or markers in the saved state.
                  if ((hierarchy.State & THierarchyStates.AxisProcessing) == THierarchyStates.AxisProcessing)
                     foreach (TLevel level in hierarchy.Levels)
                        foreach (TMember member in level.Members)
                        {
                           if (ColorsPool.UsingValue.ContainsKey(member))
                           {
                              object color = ColorsPool.UsingValue[member];
                              // Unlike measures, members save only plain Color values, so a
                              // gradient on a member is not kept.
                              if (color is Color) MembersColor.Add(member.UniqueName, (Color)color);
                           }
                           if (ColorsPool.MemberMarkerType.ContainsKey(member))
                           {
                              TMarkerType markertype = ColorsPool.MemberMarkerType[member];
                              MembersMarkerType.Add(member.UniqueName, markertype);
                           }
                        }
               }
            }
            // Series settings are copied under their existing string keys; the values themselves
            // are the pool's objects, not new instances.
            foreach (KeyValuePair<string, TChartSettingSeries> kvp in SettingsPool.SeriesByUnique)
            {
               ChartSettingSeries.Add(kvp.Key, kvp.Value);
            }
         }
      }

      /// <summary>
      /// Entries whose name no longer resolves to a measure or member in this chart are skipped
      /// without error.
      /// </summary>
      internal void LoadTo(TOLAPChart grid)
      {
         TChartSettingsPool SettingsPool = grid.ChartsInternalGrid.SettingsPool;
         TColorsPool ColorsPool = grid.ChartsInternalGrid.ColorsPool;
         foreach (KeyValuePair<string, TChartView> kvp in PrefferedChartView)
         {
            TMeasure measure = grid.Measures.Find(kvp.Key);
            if (measure != null)
            {
               // The view goes to the existing plot layer if there is one, and is stored as the
               // preferred view either way.
               TChartSettingLayer layer = SettingsPool.GetPlotLayerSettingsFor(measure);
               if (layer != null) layer.ChartView = kvp.Value;
               SettingsPool.SetPrefferedPlotView(measure, kvp.Value);
            }
         }

         foreach (KeyValuePair<string, Color> kvp in MeasuresColor)
         {
            TMeasure measure = grid.Measures.Find(kvp.Key);
            // Plain measure colours go through the settings pool, while gradients and member
            // colours go through the colours pool.
            if (measure != null) SettingsPool.SetColor(measure, kvp.Value);
         }

         foreach (KeyValuePair<string, TGradientColor> kvp in MeasuresGradient)
         {
            TMeasure measure = grid.Measures.Find(kvp.Key);
            if (measure != null) ColorsPool.SetGradientColor(measure, kvp.Value);
         }

         foreach (KeyValuePair<string, Color> kvp in MembersColor)
         {
            TMember member = grid.FindMemberByName(kvp.Key);
            if (member != null) ColorsPool.SetColor(member, kvp.Value);
         }
         foreach (KeyValuePair<string, TMarkerType> kvp in MembersMarkerType)
         {
            TMember member = grid.FindMemberByName(kvp.Key);
            // A marker type the chart already has for the member is kept, so saved markers only
            // fill gaps. Colours and series, by contrast, overwrite.
            if (member != null && !(ColorsPool.MemberMarkerType.ContainsKey(member)))
               ColorsPool.MemberMarkerType.Add(member, kvp.Value);
         }

         foreach (KeyValuePair<string, TChartSettingSeries> kvp in ChartSettingSeries)
         {

            // A saved series replaces one with the same key, and series under other keys are left
            // in place.
            if (SettingsPool.SeriesByUnique.ContainsKey(kvp.Key))
               SettingsPool.SeriesByUnique[kvp.Key] = kvp.Value;
            else
               SettingsPool.SeriesByUnique.Add(kvp.Key, kvp.Value);
         }
         // The chart is refreshed only when preferred views were restored and no update is in
         // progress. For example, a state holding only member colours applies them but raises no
         // geDataLoaded.
         if (ContainsData && !grid.IsUpdating)
         {
            grid.EndChange(TGridEventType.geDataLoaded);
         }
      }
      /// <summary>
      /// True only when at least one preferred chart view was captured or deserialized.
      /// </summary>
      internal bool ContainsData
      {
         get
         {
            return ((PrefferedChartView != null) && (PrefferedChartView.Count > 0));
         }
      }

   }

   /// <summary>
   /// Вспомагательный класс для сохранения опций отображения графика.
   /// </summary>
   public class TChartStateAppearance : System.Xml.Serialization.IXmlSerializable
   {
      /// <summary>
      /// Horizontal stretch factor, or NaN when the X list was empty at capture time.
      /// </summary>
      public double ZoomX;
      public double ZoomY;
      #region IXmlSerializable Members
      System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
      {
         return null;
      }

      void System.Xml.Serialization.IXmlSerializable.ReadXml(XmlReader reader)
      {
                  TxmlSerializator.DeSerialize(reader, this);
      }

      void System.Xml.Serialization.IXmlSerializable.WriteXml(XmlWriter writer)
      {
         TxmlSerializator.Serialize(writer, this);
      }
      #endregion


      internal void LoadFrom(TOLAPChart grid, bool OnlyGraphicalPart)
      {
         // An empty axis list records NaN instead of its Stretch; for example, with no X items and
         // two Y items, ZoomX is NaN and ZoomY is the Y stretch.
         if (grid.ChartsInternalGrid.ListX.Count > 0)
            ZoomX = grid.ChartsInternalGrid.ListX.Stretch;
         else
            ZoomX = Double.NaN;
         if (grid.ChartsInternalGrid.ListY.Count > 0)
            ZoomY = grid.ChartsInternalGrid.ListY.Stretch;
         else
            ZoomY = Double.NaN;

      }

      internal void LoadTo(TOLAPChart grid)
      {
                           // Both factors are applied in a single ZoomChange call, and a NaN
                           // recorded for an empty axis is passed through unchanged.
                           grid.ChartsInternalGrid.DoScaleToValues(TChartsGAction.ZoomChange, ZoomX, ZoomY);
      }

   }
   #endregion
}
