using System;
using System.Globalization;
using System.Windows.Controls.DataVisualizationModified.Charting;
using SydeMex.CyriTia;
using SydeMex.CyriTia.ClientData;
using SydeMex.CyriTia.Enums;

namespace SydeMex.CyriTia.Silverlight
{
    /// <summary>
    /// Two-value point; text output is "x,y", or "x;y" when the culture's decimal separator is a
    /// comma, so the list separator never clashes with numbers.
    /// </summary>
    public class TPoint<TX, TY> : IFormattable
	{
		#region Поля
		internal TX _x;
		internal TY _y;
		#endregion

		#region Конструкторы
		/// <summary>
		/// Создает экземпляр класса TPoint.
		/// </summary>
		public TPoint()
		{
            _x = default(TX);
            _y = default(TY);
		}

        public TPoint(TX x, TY y)
		{
			_x = x;
			_y = y;
		}
        #endregion

        #region Методы

		/// <summary>
		/// Возвращает строковое представление текущего объекта.
		/// </summary>
		/// <returns>Содержит строки, описывающие значения свойств текущего объекта.</returns>
		public override string ToString()
		{
            return ConvertToString(null, null);
		}

        public string ToString(IFormatProvider provider)
        {
            return ConvertToString(null,provider);
        }

        string IFormattable.ToString(string format, IFormatProvider provider)
        {
            return ConvertToString(format, provider);
        }

        internal string ConvertToString(string format, IFormatProvider provider)
        {
            // The format string is applied to both values; a null format gives "{1:}", which
            // formats with defaults.
            string fmt = "{1:"+format + "}{0}{2:"+format+"}";
            char separator = NumberFormatInfo.GetInstance(provider).NumberDecimalSeparator == "," ? ';' : ',';
            return String.Format(provider, fmt, separator, _x, _y);
        }

		/// <summary>
		/// Compares X and Y with Equals; a null X throws. A null point equals only another null point.
		/// </summary>
		public static bool operator ==(TPoint<TX, TY>  point1, TPoint<TX, TY> point2)
		{
			if (ReferenceEquals(point1, null) || ReferenceEquals(point2, null))
				return ReferenceEquals(point1, point2);
			return point1.X.Equals(point2.X) && point1.Y.Equals(point2.Y);
		}

        public static bool operator !=(TPoint<TX, TY>  point1, TPoint<TX, TY>  point2)
		{
			return !(point1 == point2);
		}
		#endregion

        #region Переопределенные Методы

        /// <summary>
		/// Определяет, равен ли указанный <see cref="T:System.Object"/> текущему <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="o">Объект, который нужно сравнить с текущим объектом.</param>
		/// <returns>Значение true, если указанный <see cref="T:System.Object"/> равен текущему <see cref="T:System.Object"/>, в противном случае - false.</returns>
		public override bool Equals(object o)
		{
            if (o == null || !(o is TPoint<TX, TY>))
				return false;

            TPoint<TX, TY>  value = (TPoint<TX, TY> )o;
			return this == value;
		}

		/// <summary>
		/// Определяет, равен ли указанный <see cref="T:System.Object"/> текущему <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="value">Объект, который нужно сравнить с текущим объектом.</param>
		/// <returns>Значение true, если указанный <see cref="T:System.Object"/> равен текущему <see cref="T:System.Object"/>, в противном случае - false.</returns>
        public bool Equals(TPoint<TX, TY> value)
		{
			return this == value;
		}

		/// <summary>
		/// Служит хэш-функцией для определенного типа.
		/// </summary>
		/// <returns>
		/// Хэш-код для текущего <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// XOR hash: swapping equal-typed X and Y gives the same hash, which is allowed but
			// collides.
			return X.GetHashCode() ^ Y.GetHashCode();
		}
		#endregion

        #region Свойства

		public TX X
		{
			get { return _x; }
			set { _x = value; }
		}

        public TY Y
		{
			get { return _y; }
			set { _y = value; }
		}
		#endregion
    }

    public class TPoint3<TX, TY, TZ> : TPoint<TX,TY>
    {
        #region Поля
        internal TZ _z;
		#endregion

		#region Конструкторы
        public TPoint3()
		{
            _x = default(TX);
            _y = default(TY);
            _z = default(TZ);
		}

        public TPoint3(TX x, TY y, TZ z)
            :
            base(x,y)
		{
			_z = z;
		}
        #endregion

        #region Методы

		/// <summary>
		/// Возвращает строковое представление текущего объекта.
		/// </summary>
		/// <returns>Содержит строки, описывающие значения свойств текущего объекта.</returns>
		public override string ToString()
		{
			return string.Format("x={0} y={1} z={2}", _x, _y, _z);
		}

        /// <summary>
        /// Also compares Z; the Z value must not be null.
        /// </summary>
        public static bool operator ==(TPoint3<TX, TY, TZ>  point1, TPoint3<TX, TY, TZ> point2)
		{
			return point1.X.Equals(point2.X) && point1.Y.Equals(point2.Y) && point1.Z.Equals(point2.Z);
		}

        public static bool operator !=(TPoint3<TX, TY, TZ>  point1, TPoint3<TX, TY, TZ>  point2)
		{
			return !(point1 == point2);
		}
		#endregion

        #region Переопределенные Методы

        /// <summary>
		/// Определяет, равен ли указанный <see cref="T:System.Object"/> текущему <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="o">Объект, который нужно сравнить с текущим объектом.</param>
		/// <returns>Значение true, если указанный <see cref="T:System.Object"/> равен текущему <see cref="T:System.Object"/>, в противном случае - false.</returns>
		public override bool Equals(object o)
		{
            if (o == null || !(o is TPoint3<TX, TY, TZ>))
				return false;

            TPoint3<TX, TY, TZ> value = (TPoint3<TX, TY, TZ>)o;
			return this == value;
		}

		/// <summary>
		/// Определяет, равен ли указанный <see cref="T:System.Object"/> текущему <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="value">Объект, который нужно сравнить с текущим объектом.</param>
		/// <returns>Значение true, если указанный <see cref="T:System.Object"/> равен текущему <see cref="T:System.Object"/>, в противном случае - false.</returns>
        public bool Equals(TPoint3<TX, TY, TZ> value)
		{
			return this == value;
		}

		/// <summary>
		/// Служит хэш-функцией для определенного типа.
		/// </summary>
		/// <returns>
		/// Хэш-код для текущего <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
		}
		#endregion

        #region Свойства
		public TZ Z
		{
			get { return _z; }
			set { _z = value; }
		}
		#endregion
    }

    /// <summary>
    /// Point whose Z holds the data point handler; its text is the handler's detail text when Z is
    /// a TDataPointHandler.
    /// </summary>
    class TPointData: TPoint3<object,object,object>
    {
        private OLAPControl _page;
        internal TPointData(OLAPControl page)
        {
            _page = page;
        }

        public override string ToString()
        {
            var dataHandler = Z as TDataPointHandler;
            return dataHandler == null ? base.ToString() : dataHandler.GetTextDetails(_page.iGrid).ToString();
        }
    }
}
