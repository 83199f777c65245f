using System;
using System.IO;
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
	internal class TIndexTree: ITIndexTree
	{
		#region Fields & Constants
		internal const int __FILE_DESCRIPTOR = 441996114;
		internal const int __PAGE_SIZE = 4096;

		internal TDataIndex fStreamIndex;
		internal int fPageCount;
		internal uint fMaxKeySize;
		internal bool fActive;
		#endregion
		public void Read(){
			
		}
		#region Ctor
		internal TIndexTree(TDataIndex StreamIndex)
		{
			fStreamIndex = StreamIndex;
		}
		internal TIndexTree(TDataIndex StreamIndex, uint PageSize)
			: this(StreamIndex)
		{
			fPageSize = PageSize;
		}
		#endregion
		#region General Properties
		public FileStream WriteStream{
			get
			{
				return fStreamIndex.WriteStream;
			}
		}
		public FileStream ReadStream{
			get
			{
				return fStreamIndex.ReadStream;
			}
		}

		internal BinaryWriter Writer{
			get
			{
				return fStreamIndex.Writer;
			}
		}
		internal BinaryReader Reader{
			get
			{
				return fStreamIndex.Reader;
			}
		}

		internal uint fPageSize = 4096;
		internal int fRootPageID = -1;
		internal List<TIndexPage> fBuffer = new List<TIndexPage>();

		public bool Active{
			get
			{
				// The index counts as active only once a root page ID is known.
				return fActive && (fRootPageID >= 0);
			}
			set
			{
				if(value){
					Open();
				}else{
					Close();
				}
			}
		}
		#endregion
		#region Opearations
		public void Open(){
			if(fActive) return;
			TIndexPage rootPage = ReadRootPage();
			if(rootPage == null){
				// A new root exists only in memory; the header and page count reach disk only on
				// Close or Flush.
				rootPage = CreateRootPage();
				fRootPageID = rootPage.fPageID;
			}
			fActive = true;
		}
		
		public void Close(){
			if(!fActive) return;
			FlushAndClearBuffer();
			// The header is written after the pages so that it records the page count after any
			// pages were created.
			WriteHeader();
			fRootPageID = -1;
			fActive = false;
		}
		/// <summary>
		/// Only in-memory state is discarded; nothing is flushed or written to the file.
		/// </summary>
		public void Reset(){
			fPageCount = 0;
			fRootPageID = -1;
			fBuffer.Clear();
			fActive = false;
		}
		public void Flush(){
			FlushAndClearBuffer();
			WriteHeader();
		}
		#endregion
		#region Page Support
		internal uint PageAddress(int PageID){
			// Pages follow the 512-byte header, so with a 4096-byte page size page 2 starts at 2 *
			// 4096 + 512 = 8704.
			return (uint)PageID * fPageSize + 512;
		}
		private TIndexPage ReadRootPage(){
			if(ReadHeader() && fRootPageID >= 0){
				return ReadPage(fRootPageID);
			}
			this.fRootPageID = -1;
			return null;
		}
		
		private TIndexPage ReadPage(int PageID){
			if((PageID < 0) || (PageID >= fPageCount))
				return null;
			FileStream fStream = ReadStream;
			BinaryReader fReader = Reader;
			uint pageAddr = PageAddress(PageID);
			if(fStream.Length < pageAddr + fPageSize) return null;
			fStream.Seek(pageAddr, SeekOrigin.Begin);
			TIndexPage Result = new TIndexPage(this);
			Result.fPageID = PageID;
			// The on-disk page layout is flags (2 bytes), left, right, parent, key count and
			// memory usage, and it must match what TIndexPage.Flush writes.
			Result.fFlags = fReader.ReadUInt16();
			Result.fLeftPage = fReader.ReadInt32();
			Result.fRightPage = fReader.ReadInt32();
			Result.fParentPage = fReader.ReadInt32();
			
			Result.fKeyCount = fReader.ReadInt32();
			Result.fMemoryUsage = fReader.ReadUInt32(); //it is not used for reading purposes

			if(Result.fKeyCount > 0){
				Result.fPageItems = new TPageItem[Result.fKeyCount];
				for(int i = 0; i < Result.fKeyCount; i++){
					TPageItem pageItem = new TPageItem();
					long strPosBegin = fStream.Position;
					pageItem.Key = fReader.ReadString();
					pageItem.Value = fReader.ReadUInt32();
					// KeySize counts the string's length prefix, its bytes and the four-byte
					// value, which is the same total that the static KeySize method computes.
					pageItem.KeySize = (uint)(fStream.Position - strPosBegin);
					Result.fPageItems[i] = pageItem;
				}
			}
			Result.UpdateMemoryUsage();
			return Result;
		}
		internal bool ReadHeader(){
			string IndexName, TableName;
			return ReadHeader(out IndexName, out TableName );
		}
		internal bool ReadHeader(out string IndexName, out string TableName){
			IndexName = null;
			TableName = null;
			FileStream fStream = WriteStream;
			if(fStream.Length < 512) return false;
			BinaryReader fReader = Reader;
			fStream.Seek(0, SeekOrigin.Begin);
			if(fReader.ReadUInt32() != __FILE_DESCRIPTOR) return false;
			fPageCount = fReader.ReadInt32();
			fRootPageID = fReader.ReadInt32();
			// Skips the four reserved bytes that WriteHeader fills with zero, keeping both methods
			// on the same field layout.
			fStream.Seek(4, SeekOrigin.Current);
			fPageSize = fReader.ReadUInt32();
			fMaxKeySize = fReader.ReadUInt32();
			IndexName = fReader.ReadString();
			TableName = fReader.ReadString();
			return true;
		}
		internal void WriteHeader(){
			FileStream fStream = WriteStream;
			BinaryWriter fWriter = Writer;
			fWriter.Seek(0, SeekOrigin.Begin);
			fWriter.Write(__FILE_DESCRIPTOR);
			fWriter.Write(fPageCount);
			fWriter.Write(fRootPageID);
			fWriter.Write(0);
			fWriter.Write(fPageSize);
			fWriter.Write(fMaxKeySize);
			fWriter.Write(fStreamIndex.IndexName);
			fWriter.Write(fStreamIndex.fTable.TableName);
			//fill the rest of the header with 0xFF
			uint len = (uint) (512 - fStream.Position);
			if(len > 0){
				byte[] padding = new byte[(int) len];
				for(int i = 0; i < len; i++){
					padding[i] = 0xFF;
				}
				fWriter.Write(padding);
				padding = null;
			}
		}
		#endregion
		
		#region Buffer Operations
		private int GetBufferIndex(int PageID){
			for(int i = 0; i < fBuffer.Count; i++){
				if(fBuffer[i].fPageID == PageID){
					return i;
				}
			}
			return -1;
		}
		
		private void AddPageToBuffer(TIndexPage Page){
			if(Page != null) fBuffer.Add(Page);
		}
		
		private void FlushAndRemoveFromBuffer(int PageID){
			int index = GetBufferIndex(PageID);
			if(index >= 0){
				TIndexPage page = fBuffer[index];
				fBuffer.RemoveAt(index);
				page.Flush();
			}
		}
		
		private void FlushAndRemoveFromBuffer(TIndexPage Page){
			FlushAndRemoveFromBuffer(Page.fPageID);
		}
		internal void FlushAndClearBuffer(){
			foreach(TIndexPage page in fBuffer){
				page.Flush();
			}
			// Every page was flushed above, so the root instance is taken from the buffer before
			// clearing and put back, which keeps it cached.
			TIndexPage tmpPage = GetPage(fRootPageID);//save root page from purging
			fBuffer.Clear();
			AddPageToBuffer(tmpPage);
		}
		//This is the only method in build-in index implementation for obtaining pages
		internal TIndexPage GetPage(int PageID){
			if(PageID < 0) return null;
			int bfr = GetBufferIndex(PageID);
			if(bfr >= 0)
				return fBuffer[bfr];
			//page is not in the buffer, therefore it is read from the disk
			TIndexPage result = ReadPage(PageID);
			// A page that is not on disk comes back null and is not buffered.
			AddPageToBuffer(result);
			return result;
		}
		internal TIndexPage CreateRootPage(){
			TIndexPage Result = new TIndexPage(this);
			Result.fPageID = fPageCount++;
			Result.IsRoot = true;
			AddPageToBuffer(Result);
			return Result;
		}
		
		internal TIndexPage CreateNewPage(){
			TIndexPage Result = new TIndexPage(this);
			Result.fPageID = fPageCount++;
			AddPageToBuffer(Result);
			return Result;
		}
		
		internal static uint KeySize(string Key){
			uint Result;
			using(MemoryStream fStream = new MemoryStream()){
				BinaryWriter fWriter = new BinaryWriter(fStream);
				fWriter.Write(Key);
				// For example, "abc" takes one length-prefix byte plus three character bytes, and
				// adding the four value bytes gives 8.
				Result = (uint) fStream.Length + 4; //including 4 bytes of value
				fWriter.Close();
			}
			return Result;
		}
		#endregion
		#region Generic Operations
		public bool LocateKey1(string Key, out TBookmark loc){
			return LocateKey(Key, out loc);
		}
		public bool LocateKey(string Key, out TBookmark loc){
			if(!Active){
				throw (new InternalDataSetException("No operation is possible on the closed index"));
			}
			return GetPage(fRootPageID).LocateKey(Key, out loc);
		}
		public void Insert(string Key, uint Value){
			TBookmark loc;
			// When the key is not found, loc holds the position where it belongs, and the insert
			// uses that position.
			if( LocateKey1(Key, out loc) ){
				throw (new InternalDataSetException(
					string.Format("Duplicate key in the index. \nTable name: {0}\nIndex name: {1}\n Key: {2}",
					              this.fStreamIndex.fTable.fTableName, fStreamIndex.IndexName, Key)
				));
			}
			Insert(Key, Value, ref loc);
		}
		internal void Insert(string Key, uint Value, ref TBookmark loc){
			GetPage(loc.fPageID).Insert(Key, Value, loc.fIndex);
		}
		// Changes least key in the index. This method
		// is necessary for constraint checking when the
		// least key of a table is being changed
		internal void SetNewLeastKey(string Key){
			TIndexPage page = GetPage(fRootPageID);
			// Walks the leftmost path through non-leaf pages, where each first item's Value is a
			// child page ID. It stops at an empty page, and it leaves the leaf itself unchanged.
			while((page != null) && !page.IsLeaf){
				if(page.fKeyCount == 0)
					return;
				page.fPageItems[0].Key = Key;
				page.fPageItems[0].KeySize = KeySize(Key);
				page.UpdateMemoryUsage();
				page = GetPage((int)page.fPageItems[0].Value);
			}
		}
		#endregion
		#region Enumerators
		internal IEnumerable<TPageItem> GetPageItems(){
			if(!Active) Open();
			// Reads every page by ID and yields only leaf entries, so items come in page ID order.
			for(int i = 0; i < this.fPageCount; i++){
				TIndexPage page = GetPage(i);
				if(!page.IsLeaf) continue;
				foreach(TPageItem item in page.fPageItems){
					yield return item;
				}
			}
		}
		internal IEnumerable<TPageItem> GetPageItems(TIndexPage arg){
			foreach(TPageItem item in arg.fPageItems){
				// Entries with a null or empty key are skipped.
				if(string.IsNullOrEmpty(item.Key)) continue;
				yield return item;
			}
		}
		#endregion
	}
}
