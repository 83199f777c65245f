using System;

using SydeMex.CyriTia.Export;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.FlexCell;
using SydeMex.CyriTia.Reporting;
using SydeMex.CyriTia.Serialization;
using System.Web.SessionState;
using System.Windows.Forms;
using System.IO.Compression;

using BitConverter = System.BitConverter;
using TFont = System.Drawing.Font;
using SydeMex.CyriTia.Common.Themes;
using System.Web.UI;
using System.Drawing;
using System.Web;
using SydeMex.CyriTia.Web.Controls;
using System.Windows.Forms.Integration;
using SydeMex.CyriTia.Web.UI;
using System.Web.Configuration;
using System.Data.OleDb;

using Timer = System.Threading.Timer;
using System.Drawing.Design;
using System.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using THAlign = SydeMex.CyriTia.Common.THAlign;
using System.Threading;
using SydeMex.CyriTia.Web.Support;
using SydeMex.CyriTia.Web.JSON;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SydeMex.CyriTia.Web
{
	public abstract partial class TOLAPGridGeneric
	{
	}
}
