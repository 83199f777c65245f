using System.Globalization;

namespace HelpdeskOLAPStatistics
{
    /// <summary>
    /// One hierarchy or measure of a saved view: its display name, the axis it is on (for a measure:
    /// true when hidden), its index there and, for a measure, the measure position. A view file
    /// holds it as one line of text, "name|IsColumnField|IndexNumber|MeasurePosition".
    /// </summary>
    public class cViewField
    {
        public string DisplayName { get; set; } = "";
        public bool IsColumnField { get; set; }
        public int IndexNumber { get; set; }
        public int MeasurePosition { get; set; }

        public string ToText()
        {
            return DisplayName + "|" + IsColumnField + "|" + IndexNumber.ToString(CultureInfo.InvariantCulture) + "|" + MeasurePosition.ToString(CultureInfo.InvariantCulture);
        }

        public void FromText(string strText)
        {
            string[] parts = strText.Split('|');
            int n = parts.Length;
            if (n < 4)
            {
                DisplayName = strText;
                return;
            }
            DisplayName = string.Join("|", parts, 0, n - 3);
            IsColumnField = bool.Parse(parts[n - 3]);
            IndexNumber = int.Parse(parts[n - 2], CultureInfo.InvariantCulture);
            MeasurePosition = int.Parse(parts[n - 1], CultureInfo.InvariantCulture);
        }
    }
}
