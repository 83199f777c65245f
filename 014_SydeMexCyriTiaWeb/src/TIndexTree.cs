/*
 * Keeps a paged search tree of string keys and uint values in a file made of a 512-byte header
 * followed by fixed-size pages. Pages are loaded on demand through GetPage into an in-memory list
 * and written back by Flush or Close. New page IDs come from the fPageCount counter, so new pages
 * go past the last existing one. Open must run before LocateKey or Insert. Insert first locates
 * the key, then passes the insertion point to TIndexPage.Insert, which splits pages and updates
 * parents using the trackIndex values set during that lookup.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;
using System.Collections.Generic;
using System.Web;


namespace SydeMex.CyriTia.Web
{
	internal class TIndexTree
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexTree(TDataIndex StreamIndex) {
			fPageSize = 4096;
			// A root ID of -1 means no root is loaded, so Active stays false until Open assigns
			// one.
			fRootPageID = -1;
			fBuffer = new List<TIndexPage>();
			fStreamIndex = StreamIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal  TIndexTree(TDataIndex StreamIndex, uint PageSize) {
			fPageSize = 4096;
			fRootPageID = -1;
			fBuffer = new List<TIndexPage>();
			fStreamIndex = StreamIndex;
			fPageSize = PageSize;
		}

		internal TDataIndex fStreamIndex; // Поток, в котором мы храним данные индекса
		internal uint fPageSize;          // Размер страницы в байтах
		internal int fPageCount;          // количество страниц в индексе
		internal int fRootPageID;         // ID корневой страницы

		/// <summary>
		/// Holds every page fetched or created; nothing is evicted except by FlushAndClearBuffer,
		/// which keeps only the root.
		/// </summary>
		internal List<TIndexPage> fBuffer;// Буфер страниц
		/// <summary>
		/// Grows to the largest KeySize inserted and is saved in the header. TIndexPage.FilledUp
		/// reserves 1.5 times this value as free space, e.g. 40 gives 60 bytes.
		/// </summary>
		internal uint fMaxKeySize;        // Ограничитель вледения страницы. Страница должна содержать minimum fMaxKeySize/2 свободных байтов
		internal bool fActive;            // Открыт ли индекс для изменения ключей

		// Свойства по доступу к потокам
		internal System.IO.FileStream WriteStream
		{
			get { return fStreamIndex.WriteStream; }
		}

		internal System.IO.FileStream ReadStream
		{
			get { return fStreamIndex.ReadStream; }
		}

		internal BinaryWriter Writer
		{
			get { return fStreamIndex.Writer; }
		}

		internal BinaryReader Reader
		{
			get { return fStreamIndex.Reader; }
		}

		internal bool Active
		{
			get { return fActive&&(fRootPageID >= 0); }
			set { if (value) Open(); else Close(); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Open() {
			if (fActive) return;

			// A missing or invalid header, or a root that cannot be read back, leads to a fresh
			// empty root. That root exists only in the buffer until the next flush.
			TIndexPage page = ReadRootPage();
			if (page == null) {
				page = this.CreateRootPage();
				this.fRootPageID = page.fPageID;
			}
			fActive = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Close() {
			if (!fActive) return;

			// Pages are flushed first, extending the file for any new pages; WriteHeader then
			// rewrites the first 512 bytes with the current page count and root ID.
			FlushAndClearBuffer();
			WriteHeader();
			fRootPageID = -1;
			fActive = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Reset() {
			// Drops cached pages without writing them, so unsaved changes are lost and the next
			// created page gets ID 0.
			fPageCount = 0;
			fRootPageID = -1;
			fBuffer.Clear();
			fActive = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Flush() {
			FlushAndClearBuffer();
			WriteHeader();
		}

		// Первая страница идет после хедера, размером в 512 байтов
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal uint PageAddress(int PageID) {
			// Example: with 4096-byte pages, page 2 starts at 2 * 4096 + 512 = 8704.
			return ((uint)(PageID) *fPageSize) + 512;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TIndexPage ReadRootPage() {
			TIndexPage page = null;
			if (ReadHeader() && (this.fRootPageID >= 0)) {
				page = this.ReadPage(fRootPageID);
				return page;
			}
			this.fRootPageID = -1;
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TIndexPage ReadPage(int PageID) {
			// IDs beyond the page count, and pages whose full extent is not yet in the file, read
			// as null; GetPage returns that null to its caller.
			if ((PageID < 0) || (PageID >= fPageCount)) return null;
			FileStream stream = this.ReadStream;
			BinaryReader reader = this.Reader;

			uint addr = this.PageAddress(PageID);
			if (stream.Length < addr + this.fPageSize) return null;
			stream.Seek(addr, SeekOrigin.Begin);

			TIndexPage page = new TIndexPage(this);
			page.fPageID = PageID;
			// Field order and widths mirror TIndexPage.WritePage: 2-byte flags, four 4-byte ints
			// and a 4-byte usage count, 22 bytes in all.
			page.fFlags = reader.ReadUInt16();
			page.fLeftPage = reader.ReadInt32();
			page.fRightPage = reader.ReadInt32();
			page.fParentPage = reader.ReadInt32();
			page.fKeyCount = reader.ReadInt32();
			page.fMemoryUsage = reader.ReadUInt32();

			if (page.fKeyCount > 0)
			{
				// The array is sized exactly to the key count, so the first Insert on such a page
				// doubles it through Resize.
				page.fPageItems = new TPageItem[page.fKeyCount];
				page.fCapacity = page.fKeyCount;
				for (int i = 0; i < page.fKeyCount; i++) {
					TPageItem item = new TPageItem();
					long start = stream.Position;
					item.Key = reader.ReadString();
					item.Value = reader.ReadUInt32();
					// Measured as the length-prefixed string plus the 4-byte value, matching what
					// KeySize computes for new keys.
					item.KeySize = (uint)(stream.Position - start);
					page.fPageItems[i] = item;
				}
			}
			// Besides recomputing usage, this marks the page dirty, so every page read from disk
			// is rewritten on the next flush.
			page.UpdateMemoryUsage();

			return page;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool ReadHeader() {
			string indexName, tableName;
			return ReadHeader(out indexName, out tableName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool ReadHeader(out string IndexName, out string TableName) {
			IndexName = null; // действительное имя - fStreamIndex.IndexName
			TableName = null; // действительное имя - fStreamIndex.fTable.TableName
			// читаем хедер - 512 байтов в начале файла
			FileStream stream = this.WriteStream;
			// A file shorter than the header, or one with a wrong signature, is treated as having
			// no index.
			if (stream.Length < 512) {
				return false;
			}

			BinaryReader reader = this.Reader;
			stream.Seek(0, SeekOrigin.Begin);
			uint sig = reader.ReadUInt32();
			if (sig != 0x1A585352)
				return false;

			fPageCount = reader.ReadInt32();
			fRootPageID = reader.ReadInt32();
			// Skips the reserved int that WriteHeader writes as zero; the stored page size then
			// overrides the constructor's value.
			stream.Seek(4, SeekOrigin.Current);
			fPageSize = reader.ReadUInt32();
			fMaxKeySize = reader.ReadUInt32();
			IndexName = reader.ReadString();
			TableName = reader.ReadString();

			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void WriteHeader() {
			FileStream stream = this.WriteStream;
			BinaryWriter writer = this.Writer;
			writer.Seek(0, SeekOrigin.Begin);
			writer.Write(0x1A585352u); // сигнатура
			writer.Write(this.fPageCount);
			writer.Write(this.fRootPageID);
			writer.Write((int)(0));
			writer.Write(this.fPageSize);
			writer.Write(fMaxKeySize);
			writer.Write(this.fStreamIndex.IndexName);
			writer.Write(this.fStreamIndex.fTable.TableName);

			// Pads the header to 512 bytes with 0xFF after the 24 fixed bytes and the two
			// length-prefixed names.
			uint skip = (512 - (uint)stream.Position);
			if(skip > 0)
			{
				byte[] bts = new byte[skip];
				for(int i=0;i<skip;i++)
					bts[i] = 0xFF;
				writer.Write(bts);
				bts = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int FindInBuffer(int PageID) {
			for (int i = 0; i < fBuffer.Count; i++) {
				if (fBuffer[i].fPageID == PageID) return i;
			}
			return -1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PutInBuffer(TIndexPage page) {
			// Failed reads are not cached, so a later GetPage tries the disk again.
			if (page != null) {
				fBuffer.Add(page);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DeleteFromBuffer(int PageID) {
			int index = FindInBuffer(PageID);
			if (index >= 0) {
				TIndexPage collect = fBuffer[index];
				fBuffer.RemoveAt(index);
				// The page is flushed after removal so its pending changes reach the file.
				collect.Flush();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DeleteFromBuffer(TIndexPage page) {
			DeleteFromBuffer(page.fPageID);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void FlushAndClearBuffer() {
			// закрытие индекса - закрытие всех страниц (страницы пишут себя в случае их изменения
			foreach (TIndexPage page in fBuffer) {
				page.Flush();
			}
			// Корневая страница должна быть всегда
			TIndexPage root = GetPage(this.fRootPageID);
			this.fBuffer.Clear();
			this.fBuffer.Add(root);
		}

		// ==================================================
		//  Управление страницами
		// (работа с буфером)

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexPage GetPage(int PageID) {
			// -1 marks an absent left, right or parent link, so it returns null without a lookup.
			if (PageID < 0) return null;
			int index = FindInBuffer(PageID);
			if (index >= 0) return fBuffer[index];

			TIndexPage page = ReadPage(PageID);
			PutInBuffer(page);
			return page;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexPage CreateRootPage() {
			TIndexPage result = new TIndexPage(this);
			result.fPageID = this.fPageCount++;
			// The constructor also sets the leaf flag; during a root split the caller clears it.
			result.IsRoot = true;
			PutInBuffer(result);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexPage CreateNewPage() {
			TIndexPage result = new TIndexPage(this);
			result.fPageID = this.fPageCount++;
			PutInBuffer(result);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static uint KeySize(string Key) {
			uint result;
			using(MemoryStream stream = new MemoryStream())
			{
				BinaryWriter writer = new BinaryWriter(stream);
				writer.Write(Key);
				// Adds 4 bytes for the uint value; e.g. "abc" gives 1 prefix byte + 3 UTF-8 bytes
				// + 4 = 8.
				result = (uint)(stream.Length + 4);
				writer.Close();
			}
			return result;
		}

		// ==================================================
		//  Работа с индексом

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool LocateKey(string Key, out TBookmark loc) {
			if (!Active) throw new InternalDataSetException("Index not active");
			// дорога начинается из корневой страницы
			TIndexPage page = this.GetPage(this.fRootPageID);
			// Returns true with the leaf bookmark on a match, or false with the insertion
			// position, and sets trackIndex on each page it passes.
			return page.LocateKey(Key, out loc);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Insert(string Key, uint Value) {
			// сперва проверим наличие подобного ключа
			TBookmark loc;
			if (LocateKey(Key, out loc)) throw new InternalDataSetException(string.Format("Key '{0}' already defined in table '{1}', index '{2}'", this.fStreamIndex.fTable.fTableName, this.fStreamIndex.IndexName, Key));
			Insert(Key, Value, ref loc);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Insert(string Key, uint Value, ref TBookmark loc) {
			// loc and the trackIndex values must come from the LocateKey just before this, because
			// a split uses the parent's trackIndex to place the new separator.
			TIndexPage page = GetPage(loc.fPageID);
			// Страница вставляет ключ, после чего делится на две страницы
			page.Insert(Key, Value, loc.fIndex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetNewLeastKey(string Key) {
			// дорога начинается из корневой страницы
			TIndexPage page = this.GetPage(this.fRootPageID);
			// Rewrites only the first item of each internal page on the leftmost path; the walk
			// stops at a leaf or at a page with no items.
			while ((page != null) && !page.IsLeaf) {
				if (page.fKeyCount == 0) break;
				page.fPageItems[0].Key = Key;
				page.fPageItems[0].KeySize = KeySize(Key);
				page.UpdateMemoryUsage();
				page = this.GetPage((int)page.fPageItems[0].Value);
			}
		}

	}

}
