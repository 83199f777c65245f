using System.Data.OleDb;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using Excel = SydeMex.CyriTia.FlexCell.Excel;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Themes;
using SydeMex.CyriTia.Export;
using SydeMex.CyriTia.FlexCell;
using SydeMex.CyriTia.Serialization;
using SydeMex.CyriTia.Web.Controls;
using SydeMex.CyriTia.Web.Support;
using SydeMex.CyriTia.Web.UI;
using System.Threading;
using SydeMex.CyriTia.Web.JSON;

using Timer = System.Threading.Timer;
using DataTable = System.Data.DataTable;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric
	{
	}
}
