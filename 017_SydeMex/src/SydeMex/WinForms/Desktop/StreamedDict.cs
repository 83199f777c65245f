using System;
using System.IO;
using System.Collections.Generic;
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
	/// <summary>
	/// Name-to-id map persisted as a marker, count, then key/value pairs.
	/// </summary>
	internal class StreamedDict : Dictionary<string, int>, IStreamedDict
	{
		TBinaryTree m_Tree;
		public StreamedDict(TBinaryTree tBinaryTree)
		{
			m_Tree = tBinaryTree;
		}

		public void SaveToStream(BinaryWriter writer)
		{
			writer.Write(441996115);
			writer.Write(base.Count);
			foreach (string key in base.Keys)
			{
				writer.Write(key);
				writer.Write(base[key]);
			}
		}

		public void ReadFrom(BinaryReader reader)
		{
			// An empty stream leaves the dictionary untouched.
			if (reader.BaseStream.Length == 0) return;
			reader.BaseStream.Position = 0;
			// This marker differs from the one SaveToStream writes. When it matches, entries are
			// loaded from the tree's index instead of the stream. Duplicate keys throw from Add.
			if (reader.ReadInt32() == 441996114)
			{
				var idx = new TIndexTree(m_Tree.DataIndex);
				idx.Active = true;
				IEnumerable<TPageItem> pageitems = idx.GetPageItems();
				foreach (TPageItem item in pageitems)
					base.Add(item.Key, (int)item.Value);
				idx.Reset();
			}
			else
			{
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					string key = reader.ReadString();
					int itemid = reader.ReadInt32();
					base.Add(key, itemid);
				}
			}
		}
	}
}
