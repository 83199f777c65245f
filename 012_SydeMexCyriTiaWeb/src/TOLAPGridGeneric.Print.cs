using System;

using SydeMex.CyriTia.Common;
using System.Web.SessionState;
using System.Windows.Forms;
using System.IO.Compression;

using BitConverter = System.BitConverter;
using TFont = System.Drawing.Font;
using System.Web.UI;
using System.Drawing;
using System.Web;
using System.Web.Configuration;
using System.Data.OleDb;

using Timer = System.Threading.Timer;
using System.Drawing.Design;
using System.Threading;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SydeMex.CyriTia.Web
{
	public abstract partial class TOLAPGridGeneric
	{
	}
}
