namespace SydeMex.WinForms {
	using System.Xml.Serialization;
	using Grid;
	using SydeMex.WinForms.Analysis;
	using System.ComponentModel;

	/// <summary>
	/// Класс, который описывает градиентную ступеньку
	/// Используется для сериализации.
	/// </summary>
	public class TSerializedGradientStop {
		/// <summary>
		/// Not checked against a range here; any double is kept.
		/// </summary>
		private double fOffset;
		private string fColor;

		/// <summary>
		/// Смещение градиентной ступеньки, от 0.0 до 1.0.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(0.0)]
		public double Offset {
			get {
				return this.fOffset;
			}
			set {
				this.fOffset = value;
			}
		}

		/// <summary>
		/// Цвет градиентной ступеньки.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(null)]
		public string Color {
			get {
				return this.fColor;
			}
			set {
				this.fColor = value;
			}
		}

		/// <summary>
		/// Parameterless constructor required by XmlSerializer.
		/// </summary>
		public TSerializedGradientStop() { }
	}

	/// <summary>
	/// Класс, который описывает линейный градиент
	/// Используется для сериализации
	/// </summary>
	public class TSerializedGradient {
		private TSerializedGradientStop[] fGradientStops;

		/// <summary>
		/// False by default and then left out of the XML.
		/// </summary>
		private bool fIsDiscrete;

		/// <summary>
		/// Each stop is written as a repeated Stop element with no wrapping element; a null array
		/// writes none.
		/// </summary>
		[DefaultValue(null)]
		[XmlElement(ElementName = "Stop")]
		public TSerializedGradientStop[] GradientStops {
			get {
				return this.fGradientStops;
			}
			set {
				this.fGradientStops = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool IsDiscrete {
			get {
				return this.fIsDiscrete;
			}
			set {
				this.fIsDiscrete = value;
			}
		}

		/// <summary>
		/// Parameterless constructor required by XmlSerializer.
		/// </summary>
		public TSerializedGradient() { }
	}
}
