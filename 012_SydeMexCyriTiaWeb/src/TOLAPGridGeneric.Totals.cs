using System;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Web.Configuration;
using System.Xml.Serialization;
using SydeMex.CyriTia.Common;

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	public partial class TOLAPGridGeneric
	{
	}
}
