using System;
using System.ComponentModel;
#if CYRITIA_WEB
using SydeMex.CyriTia.Web;
#else
using SydeMex.WinForms;
using TDockPanelArea = SydeMex.WinForms.Docking.TPivotType;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
  class XmlIntellegenceAttribute : Attribute
  {
    /// <summary>
    /// Default for any sender is Auto, and subclasses may override it. Save and Read are not
    /// virtual and return null here.
    /// </summary>
    internal virtual TargetSerialization Func(object sender)
    {
      return TargetSerialization.Auto;
    }
    internal string Save(object val)
    {
      return null;
    }
    internal object Read(string res)
    {
      return null;
    }
  }

	/// <summary>
	/// Attribute that can be used for localized descriptions.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
    bool FDescript = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="key">The key used to identify the desciption at the resource manager.</param>
		public LocalizedDescriptionAttribute ( string key )
			: base ( key )
		{
			// The base constructor stores the key itself. It is then replaced by the text looked
			// up under that key.
			DescriptionValue = RadarUtils.GetResStr(key);
		}

#if !CYRITIA_WEB
    public LocalizedDescriptionAttribute(string key, ToolType aToolType)
      : base(key)
    {
      // Chart tools read the chart's string table, and every other tool type reads the common
      // resources.
      if (aToolType == ToolType.chart)
        DescriptionValue = SydeMex.CommonChart.TCommonChart.GetStringCHART(key); 
      else
        DescriptionValue = RadarUtils.GetResStr(key);
    }
#endif

	}

#if !CYRITIA_WEB
	/// <summary>
	/// Atatribute for subscribing ALayoutArea for designer
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	class AxesLayoutAttribute : Attribute
	{
		/// <summary>
		/// Проверяемая панель
		/// </summary>
		TDockPanelArea FLayoutArea;

		/// <summary>
		/// Проверяемая панель
		/// </summary>
		public TDockPanelArea LayoutArea
		{
			get
			{
				return FLayoutArea;
			}
		}

		/// <summary>
		/// Конструктор подписки атрибута
		/// </summary>
		/// <param name="ALayoutArea">Проверяемая панель</param>
		public AxesLayoutAttribute(TDockPanelArea ALayoutArea)
		{
			FLayoutArea = ALayoutArea;
		}

	}
#endif

	/// <summary>
	/// Подписка на класс локализованного  отображаемого имени свойства для отображения в окне свойств
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		/// <summary>
		/// Конструктор подписки
		/// </summary>
		/// <param name="key">Тэг ресурса</param>
		public LocalizedDisplayNameAttribute(string key)
			: base(key)
		{
			// Same pattern as the description attribute: the key is replaced by the localized
			// display name.
			DisplayNameValue = RadarUtils.GetResStr(key);
		}

	}

	/// <summary>
	/// Класс управляемого массива целых чисел
	/// </summary>
	class TIntArray
	{
		/// <summary>
		/// Внутренний управляемый список целых чисел
		/// </summary>
    System.Collections.Generic.List<int> FList;

		/// <summary>
		/// Ссылка на внутренний управляемый список целых чисел
		/// </summary>
    public System.Collections.Generic.List<int> List { get { return FList; } }
		/// <summary>
		/// Конструктор класса массива
		/// </summary>
		/// <param name="ACount">Ёмкость массива</param>
		public TIntArray(int ACount)
		{
			// ACount sets only the initial capacity, not the count. A negative value makes List
			// throw ArgumentOutOfRangeException.
			FList = new System.Collections.Generic.List<int>(ACount);
		}

		/// <summary>
		/// Процедура добавления нового элемента в массив
		/// </summary>
		/// <param name="NewItems">Добавляемый элемент</param>
		internal void Add(int NewItems)
		{
			FList.Add(NewItems);
		}

		/// <summary>
		/// Индексатор внутреннего листа массива
		/// </summary>
		public int this[Int32 index]
		{
			get
			{
				return FList[index];
			}
			set
			{
				FList[index] = value;
			}
		}

		/// <summary>
		/// Число элементов в массиве
		/// </summary>
		public int Count { get { return FList.Count; } }

		/// <summary>
		/// Ёмкость массива
		/// </summary>
		internal int Capacity
		{
			get
			{
				return FList.Capacity;
			}
			set
			{
				FList.Capacity = value;
			}
		}

		/// <summary>
		/// Процедура очистки массива
		/// </summary>
		internal virtual void Clear()
		{
			FList.Clear();
		}

    /// <summary>
    /// Функция, возвращает ближайший к AVal элемент массива
    /// </summary>
    /// <param name="i">Индекс ближайшего к AVal элемента массива</param>
    /// <param name="AVal">Элемент, ближайший к которому нужно определить</param>
    /// <returns>Логическое значение флага точного совпадения элемента, найденного в массиве.
    /// True - если совпадение есть, False - если нет..</returns>
    internal bool FindNearest(out int i, int AVal)
		{
      // Bisects, so the list must be sorted ascending (see Sort). An empty list gives i = 0 and
      // false. AVal at or past the last element gives the last index. Otherwise i is the largest
      // element not above AVal, or 0 when AVal is below the first element. For {10, 20, 30}: 25
      // gives 1 and false, 5 gives 0 and false, 30 gives 2 and true.
      i = -1;
      int e;
      int b = FList.Count - 1;
      int a;

      if (b == -1) { i = 0; return false; }
      int lastI = FList[b];
      if (lastI <= AVal) { i = b; return lastI == AVal; }

      a = 0;
      if (FList[a] == AVal) { i = a; return true; }

      // Keeps FList[a] <= AVal < FList[b], except that a stays 0 when AVal is below FList[0].
      while (b - 1 > a)
      {
        e = (b + a) / 2;
        int current = FList[e];

        if (current > AVal)
          b = e;
        else
          a = e;

        if (FList[a] == AVal) { i = a; return true; }
      }
      i = a; return false;
		}

    internal bool FindNearestOLD_DO_NOT_USE(out int i, int AVal)
    {
      i = FList.IndexOf(AVal);
      bool result = true;
      if (i == -1)
      {
        i = 0;
        if (FList.Count > 0)
          while (i < FList.Count - 1)
          {
            if (FList[i] > AVal) break;
            i++;
          }
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Процедура сортировки массива
    /// </summary>
    internal void Sort()
    {
      FList.Sort();
    }

    /// <summary>
    /// Процедура выполнения стандартного действия над массивом
    /// </summary>
    /// <param name="Act">Выполняемое над массивом действие</param>
    internal void ForEach(Action<int> Act)
    {
      FList.ForEach(Act);
    }

    /// <summary>
    /// Функция, возвращает копию элементов массива
    /// </summary>
    public int[] ToArray()
    {
      return FList.ToArray();
    }

    public int LastElement
    {
      get
      {
        // Throws ArgumentOutOfRangeException when the array is empty.
        return FList[FList.Count - 1];
      }
    }
	}
}
