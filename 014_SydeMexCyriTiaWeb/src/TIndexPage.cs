using System;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;
using System.Web;


namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// One page: a 22-byte header, then key/value pairs sorted by key. On inner pages Value is a
	/// child page ID; on leaves it is the stored value. Sibling pages on one level are linked both
	/// ways.
	/// </summary>
	internal class TIndexPage
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexPage(TIndexTree IndexTree) {
			trackIndex = -1;
			fPageID = -1;
			fFlags = FLAG_LEAF;
			fLeftPage = -1;
			fRightPage = -1;
			fParentPage = -1;
			fCapacity = 32;
			fPageItems = new TPageItem[32];
			// New pages start dirty so that they are written at least once.
			fWantsFlushing = true;
			fIndexTree = IndexTree;
		}

		internal const ushort FLAG_ROOT = 2;
		internal const ushort FLAG_LEAF = 4;

		private TIndexTree fIndexTree; // Дерево индекса

		internal int trackIndex; // Используется для быстрого доступа к внутреннему списку страниц

		internal int fPageID;  // ID страницы
		internal ushort fFlags; // Атрибуты страницы
		internal int fKeyCount; // Количество ключей в странице
		internal int fLeftPage; // Левая страница
		internal int fRightPage;// Правая страница
		internal int fParentPage;// Родительская страница
		internal uint fMemoryUsage;// Количество памяти, используемое под хранение ключей и слов

		internal int fCapacity;  // длина массива
		internal TPageItem[] fPageItems;// Ключи, хранящиеся в двоичном виде

		internal bool fWantsFlushing;// Сигнализирует о том, что страницу надо сохранить

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Resize() {
			// Doubles capacity; used when the array is exactly full.
			Array.Resize<TPageItem>(ref fPageItems, fCapacity *= 2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void AdjustCapacity(int Count) {
			if (Count > fCapacity) {
				// Rounds up to the next multiple of 32 above Count. For example, 40 gives 64, and
				// 64 gives 96.
				fCapacity = ((Count >> 5) << 5) + 32;
				Array.Resize<TPageItem>(ref fPageItems, fCapacity);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void UpdateMemoryUsage() {
			// Recalculate memory usage
			fMemoryUsage = 0;
			for (int i = 0; i < fKeyCount; i++)
				fMemoryUsage += fPageItems[i].KeySize;
			fWantsFlushing = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal uint GetMemoryUsage() {
			// Recalculate memory usage
			uint size = 0;
			for (int i = 0; i < fKeyCount; i++)
				size += fPageItems[i].KeySize;
			return size;
		}


		// ==================================================
		//  Атрибуты страницы

		internal bool IsRoot
		{
			get { return (fFlags & FLAG_ROOT) != 0; }
			set { if (value) fFlags |= FLAG_ROOT; else fFlags &= unchecked((ushort)~FLAG_ROOT); }
		}

		internal bool IsLeaf
		{
			get { return (fFlags & FLAG_LEAF) != 0; }
			set { if (value) fFlags |= FLAG_LEAF; else fFlags &= unchecked((ushort)~FLAG_LEAF); }
		}

		// Хедер страницы состоит из (всего 22):
		//  Атрибуты             - 2
		//  Левая страница       - 4
		//  Правая страница      - 4
		//  Родительская страница- 4
		//  Количество ключей    - 4
		//  Затраченная память   - 4
		internal const uint PageHeaderSize = 22;

		internal uint PageAddress
		{
			get { return ((uint)fPageID * fIndexTree.fPageSize) + 512; }
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private MemoryStream BuildPageItemsStream() {
			MemoryStream stream = new MemoryStream();

			BinaryWriter writer = new BinaryWriter(stream);
			for (int i = 0; i < fKeyCount; i++) {
				TPageItem item = fPageItems[i];
				writer.Write(item.Key);
				writer.Write(item.Value);
			}


			// Checks that the cached usage matches the serialized bytes; a stale fMemoryUsage
			// aborts the write.
			if (stream.Length != fMemoryUsage)
				throw new InternalDataSetException("Invalid indexpage memory usage");
			if (fMemoryUsage > fIndexTree.fPageSize-PageHeaderSize)
				throw new InternalDataSetException("Too many keys");

			return stream;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void WritePage() {
			// Страницы создаются в любом месте, на которое указывает позиция потока
			// Поэтому необходимо расширять их, записывая пустые байты в пустые ячейки

			FileStream stream = this.fIndexTree.WriteStream;
			BinaryWriter writer = this.fIndexTree.Writer;

			uint addr = this.PageAddress;
			int count = (int)(addr - stream.Length);
			// If the page lies beyond the end of the file, the gap is filled with zeros first.
			if (count > 0) { stream.Seek(0, SeekOrigin.End); writer.Write(new byte[count]); }

			stream.Seek(addr, SeekOrigin.Begin);
			// Записываем двоичный файл
			writer.Write(this.fFlags);
			writer.Write(this.fLeftPage);
			writer.Write(this.fRightPage);
			writer.Write(this.fParentPage);
			writer.Write(this.fKeyCount);
			writer.Write((uint)this.fMemoryUsage);
			if (this.fKeyCount > 0) {
				using (MemoryStream item = this.BuildPageItemsStream()) {
					item.WriteTo(stream);
					item.Close();
				}
			}
			// Pads to a full page so the file length check in ReadPage passes for this page.
			count = (int)(addr + this.fIndexTree.fPageSize - stream.Length);
			if (count > 0) writer.Write(new byte[count]);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Flush() {
			// Не перезаписываем страницу, если в нее ничего не изменилось
			if (this.fWantsFlushing) {
				WritePage();
				this.fWantsFlushing = false;
			}
		}

		// Получить i-ю подстраницу пары {ключ-значение}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexPage GetSubPage(int i) {
			this.trackIndex = i;
			TIndexPage page = fIndexTree.GetPage((int)this.fPageItems[i].Value);
			if (page == null) {
				throw new InternalDataSetException("Error reading table {0} index {1} page {2}");
			}
			return page;
		}

		// Получить первый ключ страницы, если страница - не лист, то рекурсивно спуститься до первого ключа
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TBookmark GetLeafItem(int i) {
			this.trackIndex = i;
			// A leaf returns its own slot; an inner page descends to the leftmost leaf of child i.
			if (this.IsLeaf) return new TBookmark(this.fPageID, i, this.fPageItems[i].Value);
			TIndexPage page = GetSubPage(i);
			return page.GetLeafItem(0);
		}

		// Найти позицию ключа, начиная со второй пары страницы
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool LocateKeyFromParent(string Key, out TBookmark loc) {
			return LocateKey(Key, 1, out loc);
		}

		// Найти позицию ключа
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool LocateKey(string Key, out TBookmark loc) {
			return LocateKey(Key, 0, out loc);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool LocateKey(string Key, int L, out TBookmark loc) {
			// L is the first slot searched. Recursion into a child passes 1, so slot 0 of the
			// child is skipped.
			int lo = L;
			int hi = this.fKeyCount-1;
			// Ищем ключ - производим индексный поиск
			while (lo <= hi) {
				// After the loop, lo is the first slot whose key is >= Key, and hi is the last
				// slot whose key is < Key.
				int i = (lo + hi) >> 1;
				int skip = fPageItems[i].Key.CompareTo(Key);
				if (skip < 0) lo = i + 1;
				else {
					hi = i - 1;
					// Ключ найден
					if (skip == 0) {
						// Если страница которую мы просматриваем - лист, то ключ был
						// найден - возвращаем его значение
						loc = GetLeafItem(i);
						return true;
					}
				}
			}
			// если страница - лист, то точка вставки найдена
			if (IsLeaf) {
				// Not found in a leaf: lo is where the key would be inserted.
				loc = new TBookmark(this.fPageID, lo, 0);
				this.trackIndex = lo;
				return false;
			}

			// Key is smaller than every key on this inner page, so the result is the leftmost
			// leaf's first item.
			if (lo == 0) {
				// если страница - не лист, то в зависимости от
				// того, найден ли ключ при бин. поиске или нет, спускаемся
				// соответственно либо вниз на слудующий уровень,
				// либо остаемся на текущем
				loc = this.GetLeafItem(0);
				return false;
			}

			// подобрка указателя на страницу для следующей итерации
			TIndexPage page = GetSubPage(hi);
			return page.LocateKey(Key, 1, out loc);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TIndexPage GetParentPage() {
			return this.fIndexTree.GetPage(fParentPage);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString() {
			return fPageID.ToString();
		}

		// Вставить ключ
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Insert(string Key, uint Value, int Index) {
			uint need = TIndexTree.KeySize(Key);
			// fMaxKeySize only ever grows. It drives both FilledUp and the move counts in
			// BalancePage.
			if (fIndexTree.fMaxKeySize < need) fIndexTree.fMaxKeySize = need;

			//  Проверяем, есть ли место на странице
			if ((fMemoryUsage + need) <= (fIndexTree.fPageSize - PageHeaderSize)) {
				if (fKeyCount == fCapacity) Resize();
				// Свдиг вправо, для освобождения необходимой ячейки
				Array.Copy(fPageItems, Index, fPageItems, Index + 1, fKeyCount-Index);
				fPageItems[Index] = new TPageItem(Key, need, Value);
				++fKeyCount;
				fMemoryUsage += need;
				fWantsFlushing = true;
				// A new least key in a leaf must be pushed into the first separators up the tree.
				if (IsLeaf && (Index == 0)) {
					this.fIndexTree.SetNewLeastKey(Key);
				}
				if (FilledUp) BalancePage();
				return;
			}


			// делаем новую страницу
			TIndexPage page = fIndexTree.CreateNewPage();
			// страницы смежные и одного уровня
			page.fParentPage = fParentPage;
			page.IsLeaf = IsLeaf;

			page.fLeftPage = fPageID;
			page.fRightPage = fRightPage;
			fRightPage = page.fPageID;

			// update links to present changes in the double-linked list
			TIndexPage pageRight = fIndexTree.GetPage(page.fRightPage);
			if (pageRight != null) {
				pageRight.fLeftPage = page.fPageID;
				pageRight.fWantsFlushing = true;
			}

			// Если вставка произведена в первую половину, то вычисляем вторую половину страниц
			// для переноса, иначе вычисляем новый размер списка на текущей странице
			int size = fKeyCount >> 1;
			int newsize = fKeyCount - size;

			// Меняем размер каждого списка
			if (Index < newsize) {

				page.AdjustCapacity(size);
				Array.Copy(fPageItems, newsize, page.fPageItems, 0, size);
				Array.Copy(fPageItems, Index, fPageItems, Index + 1, newsize - Index);
				fPageItems[Index] = new TPageItem(Key, need, Value);
				Array.Clear(fPageItems, (int)newsize + 1, size - 1);
				fKeyCount = newsize + 1;
				page.fKeyCount = size;
			} else {
				page.AdjustCapacity(size+1);
				Array.Copy(fPageItems, newsize, page.fPageItems, 0, Index - newsize);
				page.fPageItems[(int)(Index - newsize)] = new TPageItem(Key, need, Value);
				Array.Copy(fPageItems, Index, page.fPageItems, Index - newsize + 1, fKeyCount - Index);
				Array.Clear(fPageItems, newsize, size);
				fKeyCount = newsize;
				page.fKeyCount = size + 1;
				// trackIndex now refers to the slot on the new page that holds the inserted key.
				trackIndex = Index - newsize;
			}

			// Каждая страница пересчитывает свой размер памяти
			UpdateMemoryUsage();
			page.UpdateMemoryUsage();

			if (!page.IsLeaf) {
				for (int i = 0; i < page.fKeyCount; i++) {
					TIndexPage child = fIndexTree.GetPage((int)page.fPageItems[i].Value);
					child.fParentPage = page.fPageID;
					child.fWantsFlushing = true;
				}
			}

			// Splitting the root adds a new root above, making the tree one level taller.
			if (IsRoot) {
				// Если страница - корневая, то необходимо создать новую корневую страницу
				TIndexPage result = fIndexTree.CreateRootPage();
				fParentPage = result.fPageID;
				page.fParentPage = result.fPageID;
				result.IsLeaf = false;

				fIndexTree.fRootPageID = result.fPageID;
				IsRoot = false;

				// Корневая страница - указывает на две страницы, каждая из которых представляет ключ
				//   слева - все, что строго меньше ключа
				// справа - все, что больше или равно ключу-разделителю
				//  Левая страница должна быть вставлена первой
				result.fKeyCount = 2;
				//order matters
				result.fPageItems[0] = this.fPageItems[0];
				result.fPageItems[0].Value = (uint)this.fPageID;
				result.fPageItems[1] = page.fPageItems[0];
				result.fPageItems[1].Value = (uint)page.fPageID;
				result.UpdateMemoryUsage();
			} else {
				// вставляем ключ-разделитель в родительскую страницу - переход по указателю вверх
				TIndexPage parentPage = GetParentPage();
				// The separator goes right after the slot this page was reached through, so the
				// parent's trackIndex must come from the most recent descent.
				parentPage.Insert(page.fPageItems[0].Key, (uint)page.fPageID, (parentPage.trackIndex) + 1);
			}
			if (IsLeaf && (Index == 0)) {
				this.fIndexTree.SetNewLeastKey(Key);
			}
		}

		internal bool FilledUp
		{
			// Full when fewer than 1.5 times the largest key size remains free. Example: with
			// 4096-byte pages, 4074 bytes are usable; with a max key of 100, the page counts as
			// full above 3924 bytes in use.
			get { return (fMemoryUsage + fIndexTree.fMaxKeySize + (fIndexTree.fMaxKeySize >> 1)) > (fIndexTree.fPageSize - PageHeaderSize); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void BalancePage() {
			// Пробуем передать элементы левой странице
			TIndexPage left = fIndexTree.GetPage(fLeftPage);
			if ((left != null) && !left.FilledUp) {
				// Moves half the usage difference, measured in max-key units. For example, 3000 vs
				// 1000 bytes with a max key of 100 moves 10 items.
				int count = ((int)(this.fMemoryUsage - left.fMemoryUsage) / 2) / (int)fIndexTree.fMaxKeySize;
				if (count > 0) {
					// переносим элементы с начала текущей страницы в левую
					// и подправляем левую и главную страницу
					left.AdjustCapacity(left.fKeyCount + count );
					Array.Copy(fPageItems, 0, left.fPageItems, left.fKeyCount, count );
					Array.Copy(fPageItems, count, fPageItems, 0, fKeyCount - count);
					fKeyCount -= count;
					left.fKeyCount += (count);
					Array.Clear(fPageItems, fKeyCount, count);
					// Обновляем разделяющий ключ
					TIndexPage pageParent = fIndexTree.GetPage(fParentPage);
					// The parent's separator for this page becomes its new first key.
					pageParent.fPageItems[pageParent.trackIndex] = new TPageItem(this.fPageItems[0].Key, this.fPageItems[0].KeySize, (uint)this.fPageID);
					
					pageParent.UpdateMemoryUsage();
					left.UpdateMemoryUsage();
					this.UpdateMemoryUsage();

					return;
				}
			}


			// Иначе пробуем передать элементы правой странице
			TIndexPage right = this.fIndexTree.GetPage(this.fRightPage);
			if ((right != null) && !right.FilledUp && (right.fParentPage == this.fParentPage)) {
				int count = ((int)(this.fMemoryUsage - right.fMemoryUsage) / 2) / (int)fIndexTree.fMaxKeySize;

				// переносим элементы с конца текущей страницы в правую
				// и подправляем правую и главную страницу
				right.AdjustCapacity(right.fKeyCount + count);
				Array.Copy(right.fPageItems, 0, right.fPageItems, count, right.fKeyCount);
				Array.Copy(fPageItems, fKeyCount - count, right.fPageItems, 0, count);

				fKeyCount -= count;
				right.fKeyCount += count;
				Array.Clear(fPageItems, fKeyCount, count);
				// Обновляем разделяющий ключ
				TIndexPage pageParent = fIndexTree.GetPage(fParentPage);
				// The parent slot after this page's slot points to the right sibling, so its
				// separator is refreshed to the right page's new first key.
				pageParent.fPageItems[pageParent.trackIndex+1] = new TPageItem(right.fPageItems[0].Key, right.fPageItems[0].KeySize, (uint)right.fPageID);
				
				pageParent.UpdateMemoryUsage();
				right.UpdateMemoryUsage();
				this.UpdateMemoryUsage();
			}
		}

	}

}
