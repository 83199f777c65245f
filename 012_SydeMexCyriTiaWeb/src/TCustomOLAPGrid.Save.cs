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
using System.Windows.Forms.Design;

using Bitmap = System.Drawing.Bitmap;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using TFont = System.Drawing.Font;
using StringReader = System.IO.StringReader;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	partial class TOLAPGridGeneric
	{

	}
}
