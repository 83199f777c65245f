/*
 * Holds the shared options for exporting data: whether column and row captions are printed, title,
 * author, format strings for the date and page number, and page margins. The attributes let
 * ASP.NET markup set these as nested properties and let a designer show them as an expandable
 * object. Assign copies one instance's settings onto another.
 */
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using Padding = System.Windows.Forms.Padding;

namespace SydeMex.CyriTia.Web
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TExportOptionsBase
    {
        /// <summary>
        /// Each constant serves both as the constructor's starting value and as the DefaultValue,
        /// so the two stay in step. The date format uses one placeholder and the page format uses
        /// two.
        /// </summary>
        const string __Title = "Exported data";
        const string __Author = "Example Author";
        const string __Date = "Date {0:D}";
        const string __PageNumber = "Page {0} from {1}";

        public TExportOptionsBase()
        {
            PrintColCaptions = true;
            PrintRowCaptions = true;
            Title = __Title;
            Author = __Author;
            DateFormat = __Date;
            PageNumberFormat = __PageNumber;
            // Each of the four margins starts at 20.
            PageMargin = new Padding(20, 20, 20, 20);
        }

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        internal bool PrintColCaptions
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        internal bool PrintRowCaptions
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(__Title)]
        public string Title
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(__Author)]
        public string Author
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(__Date)]
        public string DateFormat
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        [DefaultValue(__PageNumber)]
        public string PageNumberFormat
        {
            get;
            set;
        }

        [NotifyParentProperty(true)]
        public Padding PageMargin
        {
            get;
            set;
        }

        /// <summary>
        /// Copies all seven properties from AFO, which must not be null. PageMargin is a value
        /// type, so it is copied rather than shared. The method is virtual so derived option
        /// classes can copy their own settings as well.
        /// </summary>
        internal virtual void Assign(TExportOptionsBase AFO)
        {
            PrintColCaptions = AFO.PrintColCaptions;
            PrintRowCaptions = AFO.PrintRowCaptions;
            Title = AFO.Title;
            Author = AFO.Author;
            DateFormat = AFO.DateFormat;
            PageNumberFormat = AFO.PageNumberFormat;
            PageMargin = AFO.PageMargin;
        }
    }
}
