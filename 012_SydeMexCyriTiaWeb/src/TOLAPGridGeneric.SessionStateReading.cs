/*
 * Restores grid session state from a tagged binary stream. ReadStream first checks the opening
 * tag, then reads tag and value pairs in a loop until the end-of-tags marker, filling the saved
 * stream, cube id and length. The file also declares the payload struct for member callbacks and
 * the writeback handler delegate.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Web.UI;
using System.Xml.Serialization;

using SydeMex.CyriTia.Common;

using TFont = System.Drawing.Font;
using BitConverter = System.BitConverter;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Represents a generic OLAP grid.
	/// </summary>
	public abstract partial class TOLAPGridGeneric: TCustomOLAPGrid
	{
		#region MembersCallback
		internal struct MembersCallbackData
		{
			public int from;
			public ClientMember[] members;
			public int count;
			public ClientLevel[] levels; 
		}
		#endregion MembersCallback

		#region FGridSessionState

		internal partial class SessionStateData: IStreamedObject
		{
			#region ReadStream
			void IStreamedObject.ReadStream(BinaryReader reader, object options)
			{
				// The data must open with the session-state tag, checked before any field is read.
				TStreamUtils.CheckTag(reader, Tags.tgASPGridSessionState);

				bool exit = false;

				while (!exit)
				{
					Tags tag = TStreamUtils.ReadTag(reader);

					switch (tag)
					{
						case Tags.tgASPGridSessionState_Stream:
							// Each occurrence of this tag replaces any earlier stream with a fresh
							// MemoryStream.
							ms = new MemoryStream();
							TStreamUtils.ReadStream(reader, ms);

							break;
						case Tags.tgASPGridSessionState_CubeId:
							CubeID = TStreamUtils.ReadString(reader);

							break;
						case Tags.tgASPGridSessionState_Length:
							length = TStreamUtils.ReadInt32(reader);

							break;
						case Tags.tgASPGridSessionState_EOT:
							exit = true;

							break;
						// Values of unrecognised tags are skipped, so later known fields still
						// parse.
						default:
							TStreamUtils.SkipValue(reader);

							break;
					}
				}
			}
			#endregion ReadStream
		}
		#endregion FGridSessionState
		public delegate void WritebackHandler(object sender, WritebackArgs e);
	}
}
