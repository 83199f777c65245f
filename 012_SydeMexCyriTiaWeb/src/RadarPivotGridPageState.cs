/*
 * Keeps a page's view state: per-key dictionaries of editor settings, quick filters, colors,
 * sizes, series types, marker shapes and trends, plus a Scale point. Only Scale crosses the binary
 * stream and the string form. WriteStream emits a tagged block that ReadStream consumes until its
 * end tag, and GetState and SetState convert Scale to and from a pipe-separated pair. The small
 * wrapper classes below box the values stored in those dictionaries, one value each, or two for
 * trends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SydeMex.CyriTia.Common;
using System.Windows;

namespace SydeMex.CyriTia.Web
{
    internal class TPageState : IStreamedObject
    {
        internal const string __PageState = "PageState";

        internal Dictionary<string, HierarchyEditorSettings> HierarchyEditorData = new Dictionary<string, HierarchyEditorSettings>();
        internal Dictionary<string, QuickFilterData> QuickFilters = new Dictionary<string, QuickFilterData>();
        internal Dictionary<string, ColorWrapper> colors = new Dictionary<string, ColorWrapper>();
        internal Dictionary<string, ColorWrapper> piecolors = new Dictionary<string, ColorWrapper>();
        internal Dictionary<string, SizeWrapper> sizes = new Dictionary<string, SizeWrapper>();
        internal Dictionary<string, SeriesTypeWrapper> SeriesTypes = new Dictionary<string, SeriesTypeWrapper>();
        internal Dictionary<string, ShapeWrapper> shapes = new Dictionary<string, ShapeWrapper>();
        internal Dictionary<string, TrendWrapper> trends = new Dictionary<string, TrendWrapper>();
        /// <summary>
        /// Both coordinates start as NaN and stay so until read from a stream or a state string.
        /// </summary>
        internal Point Scale = new Point(Double.NaN, Double.NaN);
        public TPageState()
        {
        }

        void IStreamedObject.WriteStream(BinaryWriter writer, Object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgPageState);
            TStreamUtils.WriteTag(writer, Tags.tgPageState_Scale);
            TStreamUtils.WriteDouble(writer, Scale.X);
            TStreamUtils.WriteDouble(writer, Scale.Y);
            TStreamUtils.WriteTag(writer, Tags.tgPageState_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, Object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgPageState);
            bool done = false;
            // Tags are read until tgPageState_EOT; unknown tags have their value skipped, so a
            // stream with extra tagged entries still loads.
            while (!done)
            {
                var tag = TStreamUtils.ReadTag(reader);
                switch (tag)
                {
                    case Tags.tgPageState_Scale:
                        Scale.X = TStreamUtils.ReadDouble(reader);
                        Scale.Y = TStreamUtils.ReadDouble(reader);
                        break;
                    case Tags.tgPageState_EOT:
                        done = true;
                        break;
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }

        internal void RestoreAfterSerialization(Object Arg)
        {
        }

        internal String GetState()
        {
            // Formats with the current culture, e.g. Scale (1.5, 2) gives "1.5|2" under a culture
            // using '.' as decimal separator.
            return String.Format("{0}|{1}", Scale.X, Scale.Y);
        }

        internal void SetState(String arg)
        {
            // Expects the GetState form with at least one '|'; an entry that fails to parse leaves
            // that coordinate unchanged, while a string without '|' makes pair[1] throw.
            var pair = arg.Split('|');
            Double value;
            if (Double.TryParse(pair[0], out value))
                Scale.X = value;
            if (Double.TryParse(pair[1], out value))
                Scale.Y = value;
        }
    }

    public class HierarchyEditorSettings
    {
        public string FilterText;
        public bool VisibleOnly;
        public bool EnablePaging;
        public bool ContextExpanded;
    }

    public class QuickFilterData
    {
        /// <summary>
        /// A new filter spans the range 0 to 1.
        /// </summary>
        public double MinValue = 0;
        public double MaxValue = 1;
    }

    public class ColorWrapper
    {
        public System.Windows.Media.Color Color;
        internal ColorWrapper(System.Windows.Media.Color c)
        {
            Color = c;
        }
    }

    public class SizeWrapper
    {
        public Double Size;
        internal SizeWrapper(Double c)
        {
            Size = c;
        }
    }

    public class ShapeWrapper
    {
        public TMarkerType Marker;
        internal ShapeWrapper(TMarkerType m)
        {
            Marker = m;
        }
    }

    public class TrendWrapper : Wrapper<System.Windows.Media.Color, TrendType>
    {
        internal TrendWrapper(System.Windows.Media.Color c, TrendType tt)
            : base(c, tt)
        {
        }

        internal String WrapperToString()
        {
            // Joins the color's string form and the trend type with a single space.
            return Value1.ToString() + " " + Value2;
        }
    }

    public class Wrapper<T>
    {
        public T Value;
        internal Wrapper(T c)
        {
            Value = c;
        }
    }

    public class SeriesTypeWrapper : Wrapper<SeriesType>
    {
        internal SeriesTypeWrapper(SeriesType arg)
            : base(arg)
        {
        }
    }
}
