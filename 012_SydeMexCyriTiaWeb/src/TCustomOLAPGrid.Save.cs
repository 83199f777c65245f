using System;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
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
using System.Windows.Forms.Design;
using SydeMex.CyriTia.Web.Support;
using SydeMex.CyriTia.Web.JSON;
using System.Windows.Forms.DataVisualization.Charting;

using Bitmap = System.Drawing.Bitmap;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using TFont = System.Drawing.Font;
using StringReader = System.IO.StringReader;
using BitConverter = System.BitConverter;
using SydeMex.CyriTia.Web.Saving;
using TColumn = SydeMex.CyriTia.Common.TColumn;

namespace SydeMex.CyriTia.Web
{
	partial class TOLAPGridGeneric
	{

	}
}
