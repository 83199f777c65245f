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

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric: TCustomOLAPGrid
	{
	}
}
