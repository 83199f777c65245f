using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web {
#else
namespace SydeMex.WinForms.Desktop {
#endif
/// <summary>Represents the page of a B-Tree</summary>
class TIndexPage
{
	/// <summary>The constant describes the block size for the page structure</summary>
	internal const int _BLOCK_SIZE = 0x200;

	/// <summary>The constant describes the page header size</summary>
	internal static readonly uint PageHeaderSize = 22;

	/// <summary>Page tree</summary>
	TIndexTree fOwner;

	/// <summary>The current number of keys on the page</summary>
	internal int fKeyCount;

	/// <summary>Used memory size</summary>
	internal uint fMemoryUsage;

	/// <summary>Index</summary>
	internal int trackIndex = -1;
	
	/// <summary>A unique logical page identifier</summary>
	internal int fPageID = -1;

	/// <summary>Page Flags</summary>
	internal UInt16 fFlags = 4;

	/// <summary>ID of left page</summary>
	internal int fLeftPage = -1;

	/// <summary>ID of right page</summary>
	internal int fRightPage = -1;

	/// <summary>ID of parent page</summary>
	internal int fParentPage = -1;

	/// <summary>The storage capacity of keys</summary>
	internal int fCapacity = 0x20;

	/// <summary>KeyItem array</summary>
	internal TPageItem[] fPageItems = new TPageItem[0x20];
		
	/// <summary>Need to write to disk</summary>
	internal bool fWantsFlushing = true;

	//----------------------------------------------------------------------------------------------
	/// <summary>Create TIndexPage class</summary>
	/// <params name="IndexTree">Page tree</params>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal TIndexPage(TIndexTree IndexTree)
	{
		fOwner = IndexTree;
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Increase the capacity of keys storage</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void Resize()
	{
		// Capacity doubles, for example from 32 to 64, and the array grows to match.
		Array.Resize(ref fPageItems, fCapacity *= 2);
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Scale the capacity to the current</summary>
	/// <params name="Count">The current number of keys</params>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void AdjustCapacity(int Count)
	{
		if (Count > fCapacity) {
			// The capacity is rounded to the next multiple of 32 above Count, so 40 becomes 64 and
			// 64 becomes 96.
			fCapacity = ((Count >> 5) << 5) + 0x20;
			Array.Resize(ref fPageItems, fCapacity);
		}
	}
	
	//----------------------------------------------------------------------------------------------
	/// <summary>Memory calculation taking into account keys></summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void UpdateMemoryUsage()
	{
		fMemoryUsage = 0;
		for (int i = 0; i < fKeyCount; i++) {
			fMemoryUsage += fPageItems[i].KeySize;
		}
		// Any recount marks the page as changed so Flush writes it.
		fWantsFlushing = true;
	}

	//----------------------------------------------------------------------------------------------
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal uint GetMemoryUsage()
	{
		uint result = 0;
		for (int i = 0; i < fKeyCount; i++) {
			result += fPageItems[i].KeySize;
		}
		return result;
	}
	
	//----------------------------------------------------------------------------------------------
	/// <summary>Determine whether the page is the tree root</summary>
	internal bool IsRoot {
		[MethodImpl(MethodImplOptions.NoInlining)]get { return (fFlags & 2) != 0; }
		[MethodImpl(MethodImplOptions.NoInlining)]set {
			if (value) fFlags |= 2;
			else fFlags &= 0xFFFD;
		}
	}

	/// <summary>Определить является ли страница листом</summary>
	internal bool IsLeaf {
		[MethodImpl(MethodImplOptions.NoInlining)]get { return (fFlags & 4) != 0; }
		[MethodImpl(MethodImplOptions.NoInlining)]set {
			if (value) fFlags |= 4;
			else fFlags &= 0xFFFB;
		}
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Calculate the physical address</summary>
	internal uint PageAddress {
		// Page data starts after a leading block of _BLOCK_SIZE bytes, so page 3 with a 4096-byte
		// page size sits at 3 * 4096 + 512 = 12800.
		[MethodImpl(MethodImplOptions.NoInlining)]get { return ((uint)fPageID * fOwner.fPageSize) + _BLOCK_SIZE; }
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Convert the page to a MemoryStream with prepared blocks</summary>
	/// <returns>MemoryStream</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	MemoryStream PreparingPacket()
	{
		MemoryStream result = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(result);

		for (int i = 0; i < fKeyCount; i++) {
			TPageItem item = fPageItems[i];
			writer.Write(item.Key);
			writer.Write(item.Value);
		}

		// fMemoryUsage is the sum of the KeySize values, so KeySize must equal the bytes
		// BinaryWriter emits for the key string plus the uint value.
		if (result.Length != fMemoryUsage) {
			throw new InternalDataSetException("The real page size differs from the calculated size");
		}

		// The page must fit in the file slot after its 22-byte header.
		if (fMemoryUsage > fOwner.fPageSize - PageHeaderSize) {
			throw new InternalDataSetException("The page size is too large and exceeds the max block size");
		}

		return result;
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Write page to storage</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Write()
	{
		FileStream stream = fOwner.WriteStream;
		BinaryWriter writer = fOwner.Writer;
		uint PageAddr = PageAddress;
		
		// If the file ends before this page's address, it is zero-filled up to that point so the
		// seek lands inside the file and the skipped pages get defined bytes.
		int len = (int)(PageAddr - stream.Length);
		if (len > 0) { stream.Seek(0, SeekOrigin.End); writer.Write(new byte[len]); }
		stream.Seek(PageAddr, SeekOrigin.Begin);

		// The header is 2 + 4 + 4 + 4 + 4 + 4 = 22 bytes, which must stay equal to PageHeaderSize
		// because the free-space checks subtract it.
		writer.Write(fFlags);
		writer.Write(fLeftPage);
		writer.Write(fRightPage);
		writer.Write(fParentPage);
		writer.Write(fKeyCount);
		writer.Write(fMemoryUsage);

		if (fKeyCount > 0) {
			using (MemoryStream data = PreparingPacket()) {
				data.WriteTo(stream);
				data.Close();
			}
		}

		// The file is padded to the end of the page's slot so the next page's address is always
		// covered and the unused tail is zero.
		len = (int)(PageAddr + fOwner.fPageSize - stream.Length);
		if (len > 0) writer.Write(new byte[len]);
	}
	
	//----------------------------------------------------------------------------------------------
	/// <summary>Write page to storage if there any changes</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void Flush()
	{
		if (fWantsFlushing) {
			Write();
			fWantsFlushing = false;
		}
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Get the child page by index</summary>
	/// <param name="i">Index</param>
	/// <returns>The child page</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal TIndexPage GetSubPage(int i)
	{
		// trackIndex records the child chosen during descent, and a later split or balance of that
		// child uses it to find which parent entry to insert or replace.
		trackIndex = i;
		TIndexPage Result = fOwner.GetPage((int)fPageItems[i].Value);
		if (Result == null) {
			throw new InternalDataSetException("Couldn't get the child page for a non-leaf tree node");
		}
		return Result;
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Get the masters leaf node by the child page index</summary>
	/// <param name="i">The child page index</param>
	/// <returns>TBookmark</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal TBookmark GetLeafItem(int i)
	{
		trackIndex = i;
		// On an inner page the value is a child page ID, so the search descends through first
		// children until it reaches a leaf entry.
		return IsLeaf ? new TBookmark(fPageID, i, fPageItems[i].Value) : GetSubPage(i).GetLeafItem(0);
	}
	
	//----------------------------------------------------------------------------------------------
	//<summary>Search locate by key</summary>
	//<param name="Key">Search key</param>
	//<param name="loc">TBookmark</param>
	//<returns>TRUE, if the key exists</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool LocateKey(string Key, out TBookmark loc)
	{
		return LocateKey(Key, 0, out loc);
	}
	
	//<summary>Search locate by key</summary>
	//<param name="Key">Search key</param>
	//<param name="L">Search offset</param>
	//<param name="loc">TBookmark</param>
	//<returns>TRUE, if the key exists</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool LocateKey(string Key, int L, out TBookmark loc)
	{
		// This is a binary search over the sorted keys, and an exact match returns at once.
		int R = fKeyCount - 1;
		while (L <= R) {
			int mid = (L + R) >> 1;
			int Compare = fPageItems[mid].Key.CompareTo(Key);
			if (Compare < 0) L = mid + 1;
			else {
				R = mid - 1;
				if (Compare == 0) {
					loc = GetLeafItem(mid);
					return true;
				}
			}
		}

		// In a leaf, L is the insertion position for a missing key.
		if (IsLeaf) {
			loc = new TBookmark(fPageID, L, 0);
			trackIndex = L;
			return false;
		}
		
		// The key is smaller than every separator here, so the leftmost leaf entry is reported and
		// no child is searched.
		if (L == 0) {
			loc = GetLeafItem(0);
			return false;
		}

		// R is the last separator below the key. The child's entry 0 carries that same separator
		// key, already known to be smaller, so the child search starts at 1.
		return GetSubPage(R).LocateKey(Key, 1, out loc);
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Check the pages structure</summary>
	[Conditional("RADAR_RS")]
	void CheckPagesStructure()
	{
	    // The checks below run only in builds where RADAR_RS is defined, because calls to
	    // Conditional methods are removed otherwise. This flag also turns them off.
	    if (SydeMex.DEBUG.DisableCheckedTree) { return; }

		for (int i = 0; i < fOwner.fBuffer.Count; i++) {
			TIndexPage fIndexPage = fOwner.fBuffer[i];
			if (fIndexPage == null) { break; }
			bool leaf = fIndexPage.IsLeaf;
		}
	}

	[Conditional("RADAR_RS")]
	void CheackPageTree()
	{
	    if (SydeMex.DEBUG.DisableCheackPageTree) { return; }

		List<TIndexPage> pages = new List<TIndexPage>();
		fOwner.fBuffer.Count(x => x.fPageItems.Any(y => y.Key != null) || x.IsRoot);
	}

	[Conditional("RADAR_RS")]
	void CheackPageStructure(TIndexPage aPage, List<TIndexPage> pages)
	{
		if (aPage == null) {
			List<TIndexPage> roots = fOwner.fBuffer.Where(x => x.IsRoot).ToList();
			if (roots.Count > 1) { throw new ArgumentException("CheackPageStructure error!"); }
			aPage = roots.First();
		}
		if (!pages.Contains(aPage)) { pages.Add(aPage); }
		if (aPage.IsLeaf) { return; }
		foreach (TPageItem item in aPage.fPageItems) {
			string key = item.Key;
		}
	}

	[Conditional("RADAR_RS")]
	void CheackPageItemUnbreakable(TIndexPage aPage)
	{
		if (aPage.fPageItems.SkipWhile(x => x.Key != null).ToList().FirstOrDefault(x => x.Key != null).Key != null) { throw new ArgumentException("CheackPageItemUnbreakable error!"); }
	}

	[Conditional("RADAR_RS")]
	void CheackPageItem(TIndexPage aPage)
	{
		foreach (TPageItem item in aPage.fPageItems.Where(x => x.Key != null).ToList()) {
			TIndexPage page = fOwner.fBuffer[(int)item.Value];
			if (page == null) { return; }
			if (page.fPageItems[0].Key != item.Key) { throw new ArgumentException("CheackPageItem error!"); }
		}
	}
	
	//----------------------------------------------------------------------------------------------
	/// <summary>Gets the parent page</summary>
	/// <returns>TIndexPage</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal TIndexPage GetParentPage()
	{
		return fOwner.GetPage(fParentPage);
	}
	
	//----------------------------------------------------------------------------------------------
	//This is for debug only and returns the page identifier as a string.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		return fPageID.ToString();
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Inserts key in a page</summary>
	/// <param name="aKey">The key string value</param>
	/// <param name="aValue">The key value</param>
	/// <param name="aIndex">The keyIndex</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void Insert(string aKey, uint aValue, int aIndex)
	{
		uint aKeySize = TIndexTree.KeySize(aKey);
		// fMaxKeySize only grows, and FilledUp and BalancePage size their margins from it.
		if (fOwner.fMaxKeySize < aKeySize) { fOwner.fMaxKeySize = aKeySize; }

		// Checking the availability of free space for the key
		if (fMemoryUsage + aKeySize <= fOwner.fPageSize - PageHeaderSize) {
			// The array is full, so it doubles before the shift.
			if (fKeyCount == fCapacity) { Resize(); }
			// copything the region to free up a place for the current item at the index
			Array.Copy(fPageItems, aIndex, fPageItems, aIndex + 1, fKeyCount - aIndex);
			// putting data
			fPageItems[aIndex] = new TPageItem(aKey, aKeySize, aValue);
			fKeyCount++;
			fMemoryUsage += aKeySize;
			fWantsFlushing = true;

			// A new smallest key in a leaf is reported to the tree.
			if (IsLeaf && aIndex == 0) { fOwner.SetNewLeastKey(aKey); }

			// The key fitted, but little room remains, so some keys are moved to a neighbour now.
			if (this.FilledUp) { BalancePage(); }
			return;
		}

		// The new page is linked between this page and its old right neighbour, and that
		// neighbour's back link is updated and marked for writing.
		TIndexPage NewPage = fOwner.CreateNewPage();
		NewPage.fParentPage = fParentPage;
		NewPage.IsLeaf = IsLeaf;
		NewPage.fLeftPage = fPageID;
		NewPage.fRightPage = fRightPage;
		fRightPage = NewPage.fPageID;

		TIndexPage RightPage = fOwner.GetPage(NewPage.fRightPage);
		if (RightPage != null) {
			RightPage.fLeftPage = NewPage.fPageID;
			RightPage.fWantsFlushing = true;
		}

		// For 7 keys, Center is 3 and Move is 4. An insert below 4 leaves 5 keys here and 3 on the
		// new page. Otherwise 4 keys stay here and 4 go to the new page.
		int Center = fKeyCount >> 1;
		int Move = fKeyCount - Center;
		if (aIndex < Move) {
			NewPage.AdjustCapacity(Center);
			Array.Copy(fPageItems, Move, NewPage.fPageItems, 0, Center);
			Array.Copy(fPageItems, aIndex, fPageItems, aIndex + 1, Move - aIndex);
			fPageItems[aIndex] = new TPageItem(aKey, aKeySize, aValue);
			//Init empty block
			Array.Clear(fPageItems, Move + 1, Center - 1);
			fKeyCount = Move + 1;
			NewPage.fKeyCount = Center;
		} else {
			NewPage.AdjustCapacity((Center + 1));
			Array.Copy(fPageItems, Move, NewPage.fPageItems, 0, aIndex - Move);
			NewPage.fPageItems[aIndex - Move] = new TPageItem(aKey, aKeySize, aValue);
			Array.Copy(fPageItems, aIndex, NewPage.fPageItems, aIndex - Move + 1, fKeyCount - aIndex);
			//Init empty block
			Array.Clear(fPageItems, Move, Center);
			fKeyCount = Move;
			NewPage.fKeyCount = Center + 1;
			// The inserted key now lives on the new page, so the tracked position is relative to
			// that page.
			trackIndex = aIndex - Move;
		}

		// Both pages are recounted, since the moved keys vary in size.
		UpdateMemoryUsage();
		NewPage.UpdateMemoryUsage();

		// The children moved to the new page get it as their parent.
		if (!NewPage.IsLeaf) {
			for (int i = 0; i < NewPage.fKeyCount; i++) {
				TIndexPage Child = fOwner.GetPage((int)NewPage.fPageItems[i].Value);
				Child.fParentPage = NewPage.fPageID;
				Child.fWantsFlushing = true;
			}
		}

		// When the root splits, a new root gets two entries whose values are the page IDs of the
		// two halves and whose keys are their first keys.
		if (IsRoot) {
			TIndexPage NewRoot = fOwner.CreateRootPage();
			fParentPage = NewRoot.fPageID;
			NewPage.fParentPage = NewRoot.fPageID;
			NewRoot.IsLeaf = false;
			fOwner.fRootPageID = NewRoot.fPageID;
			IsRoot = false;
			NewRoot.fKeyCount = 2;
			NewRoot.fPageItems[0] = fPageItems[0];
			NewRoot.fPageItems[0].Value = (uint)fPageID;
			NewRoot.fPageItems[1] = NewPage.fPageItems[0];
			NewRoot.fPageItems[1].Value = (uint)NewPage.fPageID;
			NewRoot.UpdateMemoryUsage();
			return;
		}
		// Inserting a key in parent for a new page
		TIndexPage Parent = GetParentPage();
		// The new page's first key becomes its separator in the parent, placed right after the
		// entry tracked during descent. This may split the parent in turn.
		Parent.Insert(NewPage.fPageItems[0].Key, (uint)NewPage.fPageID, Parent.trackIndex + 1);
		// A new smallest key in a leaf is reported to the tree, as without a split.
		if (IsLeaf && aIndex == 0) { fOwner.SetNewLeastKey(aKey); }
	}

	//----------------------------------------------------------------------------------------------
	//Define whehter the expected amount of memory is reached on the page
	internal bool FilledUp
	{
		// The page counts as full once less than 1.5 maximum key sizes remain. With a 4096-byte
		// page and a 100-byte largest key, that is more than 4074 - 150 = 3924 bytes in use.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return (fMemoryUsage + fOwner.fMaxKeySize + (fOwner.fMaxKeySize >> 1)) > (fOwner.fPageSize - PageHeaderSize); }
	}

	//----------------------------------------------------------------------------------------------
	/// <summary>Balancing pages</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void BalancePage()
	{
		TIndexPage LeftPage = fOwner.GetPage(fLeftPage);
		TIndexPage Parent, RightPage;
		if (LeftPage != null && !LeftPage.FilledUp) {
			// Half the byte difference is moved, counted in maximum-size keys. For 3000 bytes
			// here, 1000 on the left and a 100-byte largest key, 10 keys move.
			int Count = (int)(fMemoryUsage - LeftPage.fMemoryUsage) / 2 / (int)fOwner.fMaxKeySize;
			if (Count > 0) {
				LeftPage.AdjustCapacity(LeftPage.fKeyCount + Count);
				Array.Copy(fPageItems, 0, LeftPage.fPageItems, LeftPage.fKeyCount, Count);
				Array.Copy(fPageItems, Count, fPageItems, 0, fKeyCount - Count);
				fKeyCount -= Count;
				LeftPage.fKeyCount += Count;
				//Init empty block
				Array.Clear(fPageItems, fKeyCount, Count);
				Parent = fOwner.GetPage(fParentPage);
				// Moving keys left changes this page's first key, so the parent entry at
				// trackIndex is rewritten with it.
				Parent.fPageItems[Parent.trackIndex] = new TPageItem(fPageItems[0].Key, fPageItems[0].KeySize, (uint)fPageID);
				Parent.UpdateMemoryUsage();
				LeftPage.UpdateMemoryUsage();
				UpdateMemoryUsage();
				return;
			}
		}
		RightPage = fOwner.GetPage(fRightPage);
		if (RightPage != null && !RightPage.FilledUp && RightPage.fParentPage == fParentPage) {
			// If this gives 0, nothing moves, but the parent entry and the memory counts are still
			// rewritten.
			int Count = (int)(fMemoryUsage - RightPage.fMemoryUsage) / 2 / (int)fOwner.fMaxKeySize;
			RightPage.AdjustCapacity(RightPage.fKeyCount + Count);
			// Existing keys are shifted right to make room at the front of the right page.
			Array.Copy(RightPage.fPageItems, 0, RightPage.fPageItems, Count, RightPage.fKeyCount);
			Array.Copy(fPageItems, fKeyCount - Count, RightPage.fPageItems, 0, Count);
			fKeyCount -= Count;
			RightPage.fKeyCount += Count;
			//Init empty block
			Array.Clear(fPageItems, fKeyCount, Count);
			Parent = fOwner.GetPage(fParentPage);
			// The right page's first key changes, so its parent entry at trackIndex + 1 is
			// rewritten.
			Parent.fPageItems[Parent.trackIndex + 1] = new TPageItem(RightPage.fPageItems[0].Key, RightPage.fPageItems[0].KeySize, (uint)RightPage.fPageID);
			Parent.UpdateMemoryUsage();
			RightPage.UpdateMemoryUsage();
			UpdateMemoryUsage();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	TPageItem FindPageItem(int aValue) {
		return fPageItems.FirstOrDefault(x => x.Value == aValue);
	}
}
}
