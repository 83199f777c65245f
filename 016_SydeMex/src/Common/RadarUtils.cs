using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// The controls' part of the product's utilities: the assembly's resource strings, text, colours
    /// and time members (the cube model's part is CubeModel/RadarUtils.Model.cs).
    /// </summary>
    public static partial class RadarUtils
    {
        /// <summary>File dialog filter of saved grid states.</summary>
        internal const string __FILTER_RSDATA_XML = "Saved states (*.rsdata)|*.rsdata|XML files (*.xml)|*.xml|All files (*.*)|*.*";

#if !CYRITIA_WEB
        /// <summary>The assembly's string table that GetResStr reads.</summary>
        internal static ResourceManager ResourceManager
        {
            get { return SydeMex.WinForms.Properties.Resources.ResourceManager; }
        }

        /// <summary>The string stored under the name, or null when there is none.</summary>
        internal static string GetResStr(string name)
        {
            return ResourceManager.GetString(name);
        }

        /// <summary>The string stored under the name with the values put in its {0}, {1}... places.</summary>
        internal static string GetResStr(string name, params object[] args)
        {
            string s = GetResStr(name);
            return s == null ? null : string.Format(s, args);
        }
#endif

        internal static string Join(string separator, List<string> values)
        {
            return string.Join(separator, values.ToArray());
        }

        /// <summary>
        /// True when the text is longer than maxLength: then result holds it cut, at a space among
        /// the last five characters if there is one, with "..." added.
        /// </summary>
        internal static bool CutText(string source, int maxLength, out string result)
        {
            if (source.Length <= maxLength)
            {
                result = source;
                return false;
            }
            int i = maxLength - 1;
            for (int j = i; j > i - 5 && j >= 0; j--)
            {
                if (source[j] == ' ')
                {
                    i = j - 1;
                    break;
                }
            }
            result = source.Substring(0, Math.Max(i, 0)) + "...";
            return true;
        }

        internal static bool IsEqualsArrayFloat(float[] a, float[] b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null || a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        /// <summary>"#AARRGGBB", the text form that GetColorFromString reads back.</summary>
        internal static string ColorToStringMedia(Color color)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        /// <summary>Reads "#AARRGGBB", "#RRGGBB" or a colour name.</summary>
        internal static Color GetColorFromString(this string value)
        {
            if (string.IsNullOrEmpty(value)) return Color.Empty;
            string s = value.Trim();
            if (s.StartsWith("#") && s.Length == 9)
                return Color.FromArgb(int.Parse(s.Substring(1), NumberStyles.HexNumber));
            return ColorTranslator.FromHtml(s);
        }

        /// <summary>The enum value's Description attribute, or its name.</summary>
        internal static string GetlocalizedDescription(object value, Type enumType)
        {
            string name = Enum.GetName(enumType, value);
            if (name == null) return Convert.ToString(value);
            var field = enumType.GetField(name);
            var attrs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attrs.Length > 0 ? attrs[0].Description : name;
        }

        /// <summary>
        /// The member name of a date on a time level, and its rank (the number the members sort by).
        /// </summary>
        internal static void DateToMemberName(DateTime date, TBIMembersType type, out double id, out string name)
        {
            DateTimeFormatInfo fi = CultureInfo.CurrentCulture.DateTimeFormat;
            switch (type)
            {
                case TBIMembersType.ltTimeYear: id = date.Year; name = date.Year.ToString(); break;
                case TBIMembersType.ltTimeHalfYear: id = (date.Month - 1) / 6 + 1; name = "Half " + id; break;
                case TBIMembersType.ltTimeQuarter: id = (date.Month - 1) / 3 + 1; name = "Quarter " + id; break;
                case TBIMembersType.ltTimeMonthLong: id = date.Month; name = fi.GetMonthName(date.Month); break;
                case TBIMembersType.ltTimeMonthShort: id = date.Month; name = fi.GetAbbreviatedMonthName(date.Month); break;
                case TBIMembersType.ltTimeMonthNumber: id = date.Month; name = date.Month.ToString(); break;
                case TBIMembersType.ltTimeWeekOfYear:
                    id = fi.Calendar.GetWeekOfYear(date, fi.CalendarWeekRule, fi.FirstDayOfWeek); name = id.ToString(); break;
                case TBIMembersType.ltTimeDayOfYear: id = date.DayOfYear; name = id.ToString(); break;
                case TBIMembersType.ltTimeDayOfMonth: id = date.Day; name = id.ToString(); break;
                case TBIMembersType.ltTimeDayOfWeekLong:
                    id = ((int)date.DayOfWeek - (int)fi.FirstDayOfWeek + 7) % 7; name = fi.GetDayName(date.DayOfWeek); break;
                case TBIMembersType.ltTimeDayOfWeekShort:
                    id = ((int)date.DayOfWeek - (int)fi.FirstDayOfWeek + 7) % 7; name = fi.GetAbbreviatedDayName(date.DayOfWeek); break;
                case TBIMembersType.ltTimeHour: id = date.Hour; name = id.ToString(); break;
                case TBIMembersType.ltTimeMinute: id = date.Minute; name = id.ToString(); break;
                case TBIMembersType.ltTimeSecond: id = date.Second; name = id.ToString(); break;
                default: id = date.ToOADate(); name = date.ToString(CultureInfo.CurrentCulture); break;
            }
        }
#if !CYRITIA_WEB

        /// <summary>The range (least, greatest) of the measure's values on its chart axis.</summary>
        internal static Tuple<double, double> GetRangeAxis(SydeMex.WinForms.TMeasure AMeasure, SydeMex.WinForms.TCustomOLAPControl AGrid)
        {
            SydeMex.WinForms.GridChart.TChartAxis axis = AMeasure.GetAxis(AGrid);
            return axis == null ? null : new Tuple<double, double>(axis.Min, axis.Max);
        }

        /// <summary>
        /// Adds the drillthrough command of a data cell to the menu: the cell's fact rows go to
        /// the control's OnDrillthrough handler, or to a table window when it has none.
        /// </summary>
        internal static void FillDrillthroughMenu(SydeMex.WinForms.IDataCell ACell, System.Windows.Forms.ContextMenuStrip AMenu, Func<System.Windows.Forms.ToolStripMenuItem> ANewItem)
        {
            System.Windows.Forms.ToolStripMenuItem item = ANewItem();
            item.Text = GetResStr("rsDrillthrough");
            AMenu.Items.Add(item);
            item.Click += delegate
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                System.Data.DataTable dt = new System.Data.DataTable();
                ds.Tables.Add(dt);
                ACell.Drillthrough(dt, 0, TDrillThroughMethod.EntireSchemaMembers);
                SydeMex.WinForms.TOLAPControlGeneral grid = ACell.CellSet.Grid as SydeMex.WinForms.TOLAPControlGeneral;
                if (grid != null && grid.PresentDrillthrough())
                    grid.Drillthrough(new SydeMex.WinForms.DrillthroughActionArgs(ds));
                else
                    DrillthroughShowDialog(dt);
            };
        }

        /// <summary>
        /// The export's cell styles (caption, member, total, group and data cells) from the grid
        /// settings of a skin of the control.
        /// </summary>
        internal static void LoadTo(SydeMex.WinForms.TExportOptions AOptions, SydeMex.WinForms.TOLAPControlGeneral AGrid, TSkinType ASkin)
        {
            SydeMex.WinForms.TSettingsAll skin = AGrid.InstanceFabrica.GetSkinFactory().CreateSettings(AGrid, ASkin);
            SydeMex.WinForms.TOLAPGridBaseSettings grid = (SydeMex.WinForms.TOLAPGridBaseSettings)skin.Properties[SydeMex.WinForms.TSettingElement.Grid];
            foreach (SydeMex.WinForms.TGridCells cell in new[] { SydeMex.WinForms.TGridCells.Level, SydeMex.WinForms.TGridCells.Member, SydeMex.WinForms.TGridCells.MemberTotal,
                SydeMex.WinForms.TGridCells.Group, SydeMex.WinForms.TGridCells.Data, SydeMex.WinForms.TGridCells.DataTotal })
            {
                SydeMex.WinForms.TCellView view = AOptions.Properties[cell];
                TSettings s = grid[cell];
                view.Background = s.Background;
                view.BorderColor = s.BorderColor;
                view.ForeColor = s.ForeColor;
                view.Font = s.Font;
                view.AlignText = s.AlignText;
                view.AlignLine = s.AlignLine;
            }
        }

        /// <summary>
        /// The stream's bytes from its position on as base64 text; AZipped first compresses them
        /// (GZip), which ConvertFrom64BasedString recognises.
        /// </summary>
        internal static string ConvertTo64BasedString(this System.IO.Stream AStream, bool AZipped)
        {
            System.IO.MemoryStream bytes = new System.IO.MemoryStream();
            if (AZipped)
                using (System.IO.Compression.GZipStream zip = new System.IO.Compression.GZipStream(bytes, System.IO.Compression.CompressionMode.Compress, true))
                    AStream.CopyTo(zip);
            else
                AStream.CopyTo(bytes);
            return Convert.ToBase64String(bytes.ToArray());
        }

        /// <summary>The bytes of base64 text (decompressed when they are GZip) as a stream at its start.</summary>
        internal static System.IO.Stream ConvertFrom64BasedString(this string AText)
        {
            byte[] bytes = Convert.FromBase64String(AText);
            System.IO.MemoryStream res = new System.IO.MemoryStream();
            if (bytes.Length > 1 && bytes[0] == 0x1F && bytes[1] == 0x8B)
                using (System.IO.Compression.GZipStream zip = new System.IO.Compression.GZipStream(new System.IO.MemoryStream(bytes), System.IO.Compression.CompressionMode.Decompress))
                    zip.CopyTo(res);
            else
                res.Write(bytes, 0, bytes.Length);
            res.Position = 0;
            return res;
        }

        /// <summary>Whether the value lies from AMin to AMax inclusive.</summary>
        internal static bool InLine(this double AValue, double AMin, double AMax)
        {
            return TCommon.InLine(AValue, AMin, AMax);
        }

        /// <summary>Shows the rows in a table window.</summary>
        internal static void DrillthroughShowDialog(System.Data.DataTable ATable)
        {
            using (SydeMex.WinForms.TfmDrillthrough form = new SydeMex.WinForms.TfmDrillthrough())
            {
                form.DataSource = ATable;
                form.ShowDialog();
            }
        }
#endif
    }
}
