using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml.Serialization;

using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Themes;
using SydeMex.CyriTia.Execution;
using SydeMex.CyriTia.Execution.DataSources;
using SydeMex.CyriTia.Export;
using SydeMex.CyriTia.FlexCell;
using SydeMex.CyriTia.Reporting;
using SydeMex.CyriTia.Serialization;
using SydeMex.CyriTia.Web.Controls;
using SydeMex.CyriTia.Web.UI;
using SydeMex.CyriTia.Web.Support;

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric: TCustomOLAPGrid
	{
	}
}
