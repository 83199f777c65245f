using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web.UI;
using System.Xml.Serialization;

using System.Web;
using System.Web.Configuration;

using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Themes;
using SydeMex.CyriTia.Execution;
using SydeMex.CyriTia.Execution.DataSources;
using SydeMex.CyriTia.Export;
using SydeMex.CyriTia.FlexCell;
using SydeMex.CyriTia.Serialization;
using SydeMex.CyriTia.Storages;
using SydeMex.CyriTia.Web.UI;
using SydeMex.CyriTia.Reporting;
using SydeMex.CyriTia.Web.Controls;
using SydeMex.CyriTia.Web.JSON;
using SydeMex.CyriTia.Web.Support;

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric
	{
	}
}
