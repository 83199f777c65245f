using System;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web.Configuration;
using System.Xml.Serialization;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Themes;
using SydeMex.CyriTia.Export;
using SydeMex.CyriTia.FlexCell;
using SydeMex.CyriTia.Serialization;
using SydeMex.CyriTia.Web.Controls;
using SydeMex.CyriTia.Web.Support;
using SydeMex.CyriTia.Web.UI;
using SydeMex.CyriTia.Web.JSON;

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric
	{
	}
}
