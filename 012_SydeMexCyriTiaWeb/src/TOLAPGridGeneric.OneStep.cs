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

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric
	{
	}
}
