/*
 * Defines a fixed set of chart zoom and shift actions, each pairing an action kind with axis
 * directions, plus settings objects for lines, the selection frame and series elements (points,
 * lines, bars). The settings classes read and write XML through TxmlSerializator by way of
 * IXmlSerializable. TSettingsChangeability gives its descendants a Clone that builds a fresh
 * instance of the runtime type and copies state into it with Assign. TChartSettingElement holds a
 * view value, a pseudo-3D value and a TSeriesScale. Its Assign copies these, optionally keeping
 * the scale, and then raises OnChanged. Each concrete element constructor overwrites the scale
 * defaults set by the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using SydeMex.Common;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Security.Permissions;

namespace SydeMex.CommonChart
{
	#region Enums

	/// <summary>
	/// Closed set of action instances: the constructor is private and is called only from the
	/// static constructor, so exactly the thirteen static fields below exist, and each one
	/// registers itself in FList as it is built.
	/// </summary>
	internal class TChartsGAction
	{
		/// <summary>
		/// Every value is a distinct power of two, so no two kinds share a bit.
		/// </summary>
		internal enum TAction
		{
			None = 1,              // doesn't work
			Inc = 2,              // increace 
			Dec = 4,              // decreace
			Reset = 8,              // set in the begin
			CutCube = 16,             // cut into visible cube
			Shift = 32,             // work of shifter
			ChangeZoom = 64,             // change after zoom
			ZoomSelection = 128,            // set zoom after mouse selection  
			ZoomAll = 256              // set zoom all values of axes
		}

		/// <summary>
		/// Shared registry filled by the private constructor; its order is the creation order in
		/// the static constructor, not the field declaration order.
		/// </summary>
		private static List<TChartsGAction> FList;
		private TAxisDirection FDirection;
		private TAction FAction;
		private Image FImage;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static TChartsGAction()
		{
			// Must be created before any instance, because the instance constructor appends to
			// this list; moving it below the first construction would throw a
			// NullReferenceException.
			FList = new List<TChartsGAction>();

			None = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.None);
			// ZoomIncW and ZoomIn share the Inc kind and differ only in direction; the W and H
			// entries are the only ones built with a single direction.
			ZoomIncW = new TChartsGAction(TAxisDirection.adHorizontal, TChartsGAction.TAction.Inc);
			ZoomIncH = new TChartsGAction(TAxisDirection.adVertical, TChartsGAction.TAction.Inc);
			ZoomDecW = new TChartsGAction(TAxisDirection.adHorizontal, TChartsGAction.TAction.Dec);
			ZoomDecH = new TChartsGAction(TAxisDirection.adVertical, TChartsGAction.TAction.Dec);
			ZoomIn = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.Inc);
			ZoomOut = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.Dec);
			ZoomChange = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.ChangeZoom);
			// ZoomReset is built after ZoomChange, so it takes index 8 in List while ZoomChange
			// takes index 7, even though the fields are declared the other way round.
			ZoomReset = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.Reset);
			CutIntoVisible = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.CutCube);
			ShiftAxis = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.Shift);
			ZoomSelection = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.ZoomSelection);
			ZoomAll = new TChartsGAction(TAxisDirection.adHorizontal | TAxisDirection.adVertical, TChartsGAction.TAction.ZoomAll);
		}

		public static readonly TChartsGAction None;
		public static readonly TChartsGAction ZoomIncW;
		public static readonly TChartsGAction ZoomIncH;
		public static readonly TChartsGAction ZoomDecW;
		public static readonly TChartsGAction ZoomDecH;
		public static readonly TChartsGAction ZoomIn;
		public static readonly TChartsGAction ZoomOut;
		public static readonly TChartsGAction ZoomReset;
		public static readonly TChartsGAction ZoomChange;
		public static readonly TChartsGAction CutIntoVisible;
		public static readonly TChartsGAction ShiftAxis;
		public static readonly TChartsGAction ZoomSelection;
		public static readonly TChartsGAction ZoomAll;

		/// <summary>
		/// Hands out the shared registry object itself, indexed in creation order: List[0] is None
		/// and List[12] is ZoomAll.
		/// </summary>
		static internal List<TChartsGAction> List { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FList; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TChartsGAction(TAxisDirection ADirection, TAction AAction)
		{
			// Every (action, direction) pair in the registry is unique, which lets Equals and
			// GetHashCode rely on these two fields.
			this.FDirection = ADirection;
			this.FAction = AAction;
			FList.Add(this);
		}

		internal TAction Action { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.FAction; } }
		public bool ItsHorz { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return TCommon.PresentParam(this.FDirection, TAxisDirection.adHorizontal); } }
		public bool ItsVert { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return TCommon.PresentParam(this.FDirection, TAxisDirection.adVertical); } }
		public bool ItsBoth { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return (this.ItsHorz) && (this.ItsVert); } }
		public Image Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.FImage; } }
		/// <summary>
		/// Joins the three helper results with a non-short-circuit |, so all three calls run every
		/// time. The Inc and Dec tests use PresentParamInvert with the arguments swapped, while the
		/// Reset test uses PresentParam.
		/// </summary>
		internal bool IsZoom { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return TCommon.PresentParamInvert(TChartsGAction.TAction.Inc, this.FAction) | TCommon.PresentParamInvert(TChartsGAction.TAction.Dec, this.FAction) | TCommon.PresentParam(TAction.Reset, this.FAction); } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// The exact type check rejects any other type before the cast below, so the cast
			// cannot fail.
			if (obj == null)
				return false;

			if (obj.GetType() != typeof(TChartsGAction))
				return false;

			TChartsGAction AItem = (TChartsGAction)obj;

			// The field comparisons only exit early; the final ReferenceEquals decides, so
			// equality is identity. No two registry entries share both fields anyway.
			if (this.FAction != AItem.FAction)
				return false;

			if (this.FDirection != AItem.FDirection)
				return false;

			return ReferenceEquals(this, obj);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Shifts the action left by five bits and XORs in the direction. For example, Inc (2)
			// becomes 64 before the XOR. Identical references give identical fields, so equal
			// objects always hash alike.
			return ((int)FAction << 5) ^ (int)FDirection;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Produces text such as Action: "Inc" Direction: "...", with the direction text coming
			// from the enum's own ToString.
			return String.Format("Action: \"{0}\" Direction: \"{1}\"", FAction, FDirection);
		}

	}

	#endregion

	/// <summary>
	/// Style of a single drawn line: visibility, dash pattern and colour. The defaults are visible,
	/// dashed and light grey.
	/// </summary>
	public class TSettingLine : IXmlSerializable
	{
		private bool FShow;
		private DashStyle FDashStyle;
		private Color FColor;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSettingLine()
		{
			this.FShow = true;
			this.FDashStyle = DashStyle.Dash;
			this.FColor = Color.LightGray;
		}

		public bool Show { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FShow; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FShow = value; } }
		public DashStyle DashStyle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FDashStyle; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FDashStyle = value; } }
		public Color Color { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FColor = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Assign(object o)
		{
			// The source must be a non-null TSettingLine: the as-cast result is dereferenced with
			// no check, so any other input throws a NullReferenceException.
			TSettingLine Source = o as TSettingLine;
			this.DashStyle = Source.DashStyle;
			this.Show = Source.Show;
			this.Color = Source.Color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Pen CreatePen()
		{
			// Builds a new one-pixel pen on every call from the current colour and dash style; Pen
			// is IDisposable, so the caller owns it and must dispose it.
			return new Pen(FColor, 1) { DashStyle = FDashStyle };
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		XmlSchema IXmlSerializable.GetSchema()
		{
			// No schema is supplied, which is the usual return value for
			// IXmlSerializable.GetSchema.
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// Fills this existing instance in place from the reader rather than building a new
			// one.
			TxmlSerializator.DeSerialize(reader, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			TxmlSerializator.Serialize(writer, this);
		}

	}

	/// <summary>
	/// Appearance of the selection frame: a two-pixel black border over a translucent light-blue
	/// fill (alpha 150 of 255, about 59% opaque) with corner radii of 2.
	/// </summary>
	public class TSettingSelection : TSettingsBackAndBorder
	{
		private int FBorderWidth;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSettingSelection()
		{
			// DefaultValue(2) on BorderWidth only tells designers and serializers which value
			// counts as unchanged; this assignment is what actually sets it.
			this.FBorderWidth = 2;
			BorderColor = Color.Black;
			Background = Color.FromArgb(150, 200, 224, 255);
			((ISettingsSizing)this).Radiuses = new TRadiuses(2);
			// _OutingLight, _FillType and _Gradient are inherited fields. The public properties
			// below simply expose them under the names OuterGlow, FillType and Gradient.
			_OutingLight = new TGradientColorMarginal();
		}

		[DefaultValue(2)]
		[Browsable(true)]
		[Category("Appearance")]
		public int BorderWidth { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FBorderWidth; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FBorderWidth = value; } }

		[Browsable(true)]
		[Category("Appearance")]
		[DisplayName("FillType")]
		public virtual TFillType FillType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _FillType; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _FillType = value; } }

		[Browsable(true)]
		[Category("Appearance")]
		[DisplayName("Gradient")]
		public virtual TGradientColor Gradient { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Gradient; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Gradient = value; } }

		[Browsable(true)]
		[Category("Appearance")]
		[DisplayName("OuterLight")]
		public virtual TGradientColorMarginal OuterGlow { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _OutingLight; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _OutingLight = value; } }

		/// <summary>
		/// Reads and writes through the explicit ISettingsSizing implementation, so this property
		/// and the interface always share one TRadiuses value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DisplayName("Radiuses")]
		[Browsable(true)]
		[Category("Appearance")]
		public virtual TRadiuses Radiuses { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((ISettingsSizing)this).Radiuses; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { ((ISettingsSizing)this).Radiuses = value; } }

	}

	/// <summary>
	/// Base for settings that can be cloned, serialized to XML and observed through OnChanged.
	/// </summary>
	public abstract class TSettingsChangeability : IXmlSerializable, ICloneable
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSettingsChangeability()
		{
		}

		/// <summary>
		/// Each subclass copies another instance's state into this one; Clone depends on it to fill
		/// the new instance.
		/// </summary>
		internal abstract void Assign(object source);

		internal event EventHandler OnChanged;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void Changed(EventArgs e)
		{
			// Nothing happens when there are no subscribers; otherwise the sender is this settings
			// object.
			if (OnChanged != null)
				OnChanged(this, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			TxmlSerializator.DeSerialize(reader, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			TxmlSerializator.Serialize(writer, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone()
		{
			Type ControlType = this.GetType();

			// Activator.CreateInstance with no arguments requires the runtime type to have a
			// public parameterless constructor, or it throws MissingMethodException. The new
			// object starts with its constructor defaults, and Assign then overwrites them.
			TSettingsChangeability Result = (TSettingsChangeability)Activator.CreateInstance(ControlType, new object[0]);
			Result.Assign(this);
			return Result;
		}

	}

	/// <summary>
	/// Width of a series element, held both in pixels and in percent, with WidthUnit choosing which
	/// one applies.
	/// </summary>
	internal class TSeriesScale : TSettingsChangeability
	{
		private int FWidthPixel;
		private int FWidthPercent;
		public bool _ScaleByZoom;
		private TWidthUnit FWidthUnit;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSeriesScale()
		{
			this.FWidthPixel = 10;
			this.FWidthPercent = 90;
			_ScaleByZoom = false;
			this.FWidthUnit = TWidthUnit.Percent;
		}

		[XmlIgnore]
		[Description("Width in pixels (more then 0)")]
		public int WidthPixel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return FWidthPixel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Negative input is clamped to zero: setting -5 stores 0, and 0 itself is
				// accepted.
				if (value < 0)
				{
					FWidthPixel = 0;
				}
				else
				{
					FWidthPixel = value;
				}
			}
		}

		[XmlIgnore]
		[Description("Width in percent (more then 0)")]
		public int WidthPercent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return FWidthPercent;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Same clamp as WidthPixel: negatives become 0, and values above 100 pass through
				// unchanged.
				if (value < 0)
				{
					FWidthPercent = 0;
				}
				else
				{
					FWidthPercent = value;
				}
			}
		}

		[DefaultValue(TWidthUnit.Pixel)]
		[TypeConverter(typeof(TEnumTypeConverter))]
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Width unit")]
		public TWidthUnit WidthUnit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FWidthUnit; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FWidthUnit = value; } }

		[DefaultValue(false)]
		public bool ScaleByZoom { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _ScaleByZoom; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _ScaleByZoom = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void Assign(object source)
		{
			// A null source or any other type returns silently, with no change and no Changed
			// event.
			TSeriesScale Scale = source as TSeriesScale;
			if (Scale == null)
				return;

			// Copies the backing fields directly and skips the setters; the source values were
			// already clamped when they were stored.
			this.FWidthPercent = Scale.FWidthPercent;
			this.FWidthPixel = Scale.FWidthPixel;
			this.FWidthUnit = Scale.FWidthUnit;
			_ScaleByZoom = Scale._ScaleByZoom;

			Changed(EventArgs.Empty);
		}

	}

	/// <summary>
	/// Generic base for series settings. The struct constraints make View and Pseudo3d value types,
	/// so assigning them copies the value, and new TView() gives that type's default value.
	/// </summary>
	public abstract class TChartSettingElement<TView, T3DEffect> : TSettingsChangeability
		where TView : struct
		where T3DEffect : struct
	{
		private TView FView;
		private T3DEffect FPseudo3d;
		private TSeriesScale FScale;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected TChartSettingElement()
		{
			this.FView = new TView();
			this.FPseudo3d = new T3DEffect();
			// Each element owns its own TSeriesScale, starting at 10 px, 90% and Percent; subclass
			// constructors run afterwards and overwrite these values.
			this.FScale = new TSeriesScale();
		}

		public T3DEffect Pseudo3d
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return FPseudo3d;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				FPseudo3d = value;
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		internal TSeriesScale Scale { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FScale; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FScale = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void Assign(object source)
		{
			// The one-argument form always copies the scale as well.
			this.Assign(source, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void Assign(object source, bool LeaveScale)
		{
			// A source of another closed generic type fails this cast, so for example a bar's
			// settings are never copied into a line's.
			TChartSettingElement<TView, T3DEffect> ChartSettingListBase = source as TChartSettingElement<TView, T3DEffect>;
			if (ChartSettingListBase == null)
				return;

			View = ChartSettingListBase.View;
			Pseudo3d = ChartSettingListBase.Pseudo3d;

			// With LeaveScale true, the element keeps its own widths and takes only the view and
			// the 3D effect. When copied, the scale's values go into this element's existing
			// TSeriesScale, so a clone never shares a scale object with its source.
			if (!LeaveScale)
				Scale.Assign(ChartSettingListBase.Scale);

			// Raised last, after Scale.Assign has already raised the scale's own event, so
			// subscribers here see the fully copied state.
			Changed(EventArgs.Empty);
		}

		public TView View
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return FView;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Equal values return early; neither branch raises Changed, so only Assign reports
				// changes.
				if (FView.Equals(value))
					return;
				FView = value;
			}
		}

	}

	public class TChartSettingPoint : TChartSettingElement<TMarkerType, TChartPseudo3dBubbles>
	{
		private int FMarkerBorder;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TChartSettingPoint()
		{
			// Points are measured in pixels: an 8 px marker with a 2 px border.
			Scale.ScaleByZoom = false;
			Scale.WidthPercent = 100;
			Scale.WidthPixel = 8;
			Scale.WidthUnit = TWidthUnit.Pixel;
			this.FMarkerBorder = 2;
		}
		internal static readonly TMarkerType DeafaultMarkerType = TMarkerType.Bubble;

		/// <summary>
		/// Maps to Scale.WidthPixel, so a negative width is stored as 0.
		/// </summary>
		public int Width { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Scale.WidthPixel; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Scale.WidthPixel = value; } }
	}

	public class TChartSettingLine : TChartSettingElement<TLinesView, TChartPseudo3dLines>
	{
		private bool FShowMarker;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TChartSettingLine()
		{
			// Lines default to a 3 px width with markers shown and no pseudo-3D effect.
			this.FShowMarker = true;
			Scale.ScaleByZoom = false;
			Scale.WidthPercent = 10;
			Scale.WidthPixel = 3;
			Scale.WidthUnit = TWidthUnit.Pixel;
			Pseudo3d = TChartPseudo3dLines.None;
		}

		public bool ShowMarker { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FShowMarker; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { FShowMarker = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void Assign(object source, bool LeaveScale)
		{
			TChartSettingLine Line = source as TChartSettingLine;
			// ShowMarker is copied before calling base, so the Changed event raised by base fires
			// after every field, including this one, is in place.
			if (Line != null)
				this.FShowMarker = Line.ShowMarker;

			base.Assign(source, LeaveScale);
		}

	}

	public class TChartSettingBar : TChartSettingElement<TColumnView, TChartBarsStyles>
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TChartSettingBar()
		{
			// These values repeat the TSeriesScale defaults: 90 percent width in Percent units,
			// with the single-style bar effect cpOnce.
			Scale.ScaleByZoom = false;
			Scale.WidthPercent = 90;
			Scale.WidthPixel = 10;
			Scale.WidthUnit = TWidthUnit.Percent;
			Pseudo3d = TChartBarsStyles.cpOnce;
		}
	}
}
