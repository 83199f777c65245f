using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{ 
	/// <summary>
	/// Список элементов параграфа
	/// </summary>
	[Serializable]
	internal class paragraphLineList : CollectionBase
	{
        /// <summary>
        /// конструктор класса
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public paragraphLineList() : base()	{}
        /// <summary>
        /// конструктор класса
        /// </summary>
        /// <param name="val">значение по умолчанию</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public paragraphLineList(paragraphLineList val) : base()
		{
			// The lines are copied one by one through Add, so both lists end up holding the same
			// paragraphLine objects.
			AddRange(val);
		}
        /// <summary>
        /// конструктор класса
        /// </summary>
        /// <param name="val">значение по умолчанию</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public paragraphLineList(paragraphLine[] val) : base()
		{
			AddRange(val);
		}

        /// <summary>
        /// Получить элемент по его индексу
        /// </summary>
        public paragraphLine this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (paragraphLine)List[index]; }
            // Writing through List, not InnerList, keeps CollectionBase's OnSet and OnValidate
            // hooks in the path.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { List[index] = value; }
        }
        /// <summary>
        /// Добавление элемента в список
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(paragraphLine val) { return List.Add(val); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(paragraphLine[] val)
        {
            // A null array throws before anything is added. An empty one adds nothing. Duplicates
            // are added as they come.
            for (int i = 0; i < val.Length; i++) this.Add(val[i]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(paragraphLineList val)
        {
            // Count is read again on every pass. Passing this same list would keep growing it and
            // never finish, so val must be a different list.
            for (int i = 0; i < val.Count; i++) this.Add(val[i]);
        }

        /// <summary>
        /// Проверка на существование этого элемента в списке
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(paragraphLine val) { return List.Contains(val); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(paragraphLine[] array, int index) { List.CopyTo(array, index); }
        /// <summary>
        /// Returns -1 when val is absent. Matching uses Equals, and with duplicates the first index
        /// wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(paragraphLine val) { return List.IndexOf(val); }
        /// <summary>
        /// Index may equal Count to append. Anything outside 0..Count throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, paragraphLine val) { List.Insert(index, val); }
        /// <summary>
        /// Получение enumerator'a
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public paragraphLineEnumerator GetEnumerator()
        {
            return new paragraphLineEnumerator(this);
        }
        /// <summary>
        /// Удаление элемента из списка
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(paragraphLine val) { List.Remove(val); }
		/// <summary>
        /// класс реализующий итератор для перебора элементов списка
        /// </summary>
		public class paragraphLineEnumerator : IEnumerator
		{
			IEnumerator baseEnumerator;
			IEnumerable temp;

            /// <summary>
            /// конструктор класса
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public paragraphLineEnumerator(paragraphLineList mappings)
			{
				// The cast makes the call bind to CollectionBase's own IEnumerable.GetEnumerator,
				// not this class's typed GetEnumerator. Calling the typed one here would recurse
				// into this constructor without end.
				this.temp = ((IEnumerable)(mappings));
				// The base enumerator is taken once, so adding, inserting or removing lines while
				// enumerating makes the next MoveNext throw.
				this.baseEnumerator = temp.GetEnumerator();
			}
            /// <summary>
            /// Получение текущего элемента
            /// </summary>
            public paragraphLine Current
            {
                // The cast throws if something other than a paragraphLine was put in through the
                // untyped IList interface.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return (paragraphLine)baseEnumerator.Current; }
            }
            /// <summary>
            /// Получения текущего элемента
            /// </summary>
            object IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return baseEnumerator.Current; }
            }
            /// <summary>
            /// Переводит итератор в следующее положение
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MoveNext() { return baseEnumerator.MoveNext(); }
            /// <summary>
            /// Инициализация итератора
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset() { baseEnumerator.Reset(); }
		}
	}
}
