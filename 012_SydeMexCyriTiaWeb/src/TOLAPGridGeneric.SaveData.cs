using System.Data.OleDb;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using SydeMex.CyriTia.Common;
using System.Threading;

using Timer = System.Threading.Timer;
using DataTable = System.Data.DataTable;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric
	{
	}
}
