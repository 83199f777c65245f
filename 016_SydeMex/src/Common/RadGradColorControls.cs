/*
 * Supplies design-time helpers for Windows Forms property editing: a value holder that remembers
 * its previous value and signals changes, an enum converter that shows and parses Description
 * texts, modal editors for gradient and 3D-line values, and drop-down image editors. The drop-down
 * path starts in ImageDropDownEditor.EditValue. It builds an ImageControl through the overridable
 * CreateMethod, stores the editor service in the control's Tag and blocks in DropDownControl. The
 * control's click handler changes its bitmap and closes the drop-down, and the editor then reads
 * the bitmap back. PicturesDialog shares one open-file dialog and its last loaded image across all
 * instances.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace SydeMex.Common {

  /// <summary>
  /// Holds the current value in slot 0 and the value it replaced in slot 1; both start as
  /// default(T).
  /// </summary>
  internal class TPropertyForValue<T> where T:struct {
    public event EventHandler OnChanged;
    private T[] FValue = new T[2];

    public T ValueLast { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FValue[1]; } }
    public T Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][DebuggerStepThrough] get { return FValue[0]; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        // Assigning an equal value does nothing and raises no event. For example, with int
        // starting at 0, setting 5 gives Value 5 and ValueLast 0, setting 5 again is ignored, and
        // setting 7 gives 7 and 5.
        if (!value.Equals(FValue[0])) {
          // The old value is shifted into slot 1 before slot 0 is overwritten, so OnChanged
          // handlers can read both the new and the previous value.
          FValue[1] = FValue[0];
          FValue[0] = value;
          if (OnChanged != null)
            OnChanged(this, EventArgs.Empty);
        }
      }
    }
  }

  /// <summary>
  /// Wraps a window message; both getters compare its Msg field with a fixed code, so each answer
  /// depends only on the message given to the constructor.
  /// </summary>
  internal class EventGripSizeClickArg : EventArgs {
    private Message FMessage;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EventGripSizeClickArg(Message m) { FMessage = m; }
    public bool ItsMouseClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return (FMessage.Msg == 0x00A1); } }
    public bool ItsMouseDoubleClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return (FMessage.Msg == 0x00A3); } }
  }

  [ToolboxItem(false)]
  public class TPanelTransparent : Panel {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TPanelTransparent()
      : base() {
      // These styles combine full painting in WM_PAINT, double buffering and a repaint on every
      // resize, so the panel is redrawn whole at each size change.
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      BackColor = Color.Transparent;
    }
  }

  /// <summary>
  /// Shows enum members in a property grid by their Description attribute text and parses those
  /// texts back; members without the attribute use their plain name.
  /// </summary>
  internal class TEnumTypeConverter : EnumConverter {
    private Type FenumType;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TEnumTypeConverter(Type type) : base(type) { FenumType = type; }
    /// <summary>
    /// Only conversion to string is offered, and ConvertTo ignores destType and always produces the
    /// description text.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
      return (destType == typeof(string));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destType) {
      return GetDescription(value, FenumType);
    }
    /// <summary>
    /// Finds the field named after AData and returns its Description, or AData.ToString() when it
    /// has none. AData must be a defined member of AenumType, because Enum.GetName gives null
    /// otherwise and the GetField lookup then fails.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static string GetDescription(object AData, Type AenumType) {
      DescriptionAttribute attributes = (DescriptionAttribute)
      Attribute.GetCustomAttribute(AenumType.GetField(Enum.GetName(AenumType, AData)),
      typeof(DescriptionAttribute));
      if (attributes != null)
        return attributes.Description;

      return AData.ToString();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType) {
      return (srcType == typeof(string));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
      // Descriptions are matched before names, case-sensitively and in field order, so the first
      // member whose Description equals the text wins even if another member is named that text.
      foreach (System.Reflection.FieldInfo fi in FenumType.GetFields())
      {
        DescriptionAttribute attributes = (DescriptionAttribute)
          Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
        if ((attributes != null) && ((string)value == attributes.Description))
          return Enum.Parse(FenumType, fi.Name);
      }
      // With no description match, the text is parsed as a member name or number. A non-string
      // value fails the cast, and unknown text makes Enum.Parse throw.
      return Enum.Parse(FenumType, (string)value);
    }
  }

  /// <summary>
  /// Opens TGPGradEditor as a modal dialog for a TGradientColor and returns its GradientColor only
  /// when the dialog ends with OK.
  /// </summary>
  internal class TDSNGradientColorEditor : UITypeEditor {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // Without a context or provider, or when no editor service is found, the value passes
      // through unchanged, since base.EditValue returns what it is given.
      if ((context != null) && (provider != null)) {
        IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        if (edSvc != null) {
          using (TGPGradEditor g = new TGPGradEditor((TGradientColor)value)) {
            if (edSvc.ShowDialog(g) == DialogResult.OK) {
              value = g.GradientColor;
            }
          }
        }
      }
      return base.EditValue(context, provider, value);
    }
    /// <summary>
    /// The modal style, which gives the grid an ellipsis button, is reported only when a context
    /// exists, matching the context check in EditValue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      if (context != null)
        return UITypeEditorEditStyle.Modal;
      return base.GetEditStyle(context); 
    }
  }

  /// <summary>
  /// Uses the same modal flow as TDSNGradientColorEditor, but builds the dialog from a
  /// TGradientColorMarginal and reads the result from Gradient instead of GradientColor.
  /// </summary>
  internal class TDSNGradientColorPositionEditor : UITypeEditor {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      if ((context != null) && (provider != null)) {
        IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
          provider.GetService(typeof(IWindowsFormsEditorService));

        // If we can get an edit service, edit the value.
        if (edSvc != null) {
          using (TGPGradEditor g = new TGPGradEditor((TGradientColorMarginal)value)) {
            if (edSvc.ShowDialog(g) == DialogResult.OK) {
              value = g.Gradient;
            }
          }
        }
      }

      return base.EditValue(context, provider, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      if (context != null)
        return UITypeEditorEditStyle.Modal;
      return base.GetEditStyle(context);
    }
  }

  /// <summary>
  /// Edits a Bitmap in a drop-down list; subclasses choose which ImageControl is shown by
  /// overriding CreateMethod.
  /// </summary>
  internal class ImageDropDownEditor : UITypeEditor {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      if ((context != null) && (provider != null)) {
        IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
          provider.GetService(typeof(IWindowsFormsEditorService));

        // If we can get an edit service, edit the value.
        if (edSvc != null) {
          ImageControl c = CreateMethod((Bitmap)value);
          // The control closes the drop-down by casting its Tag to the editor service, so Tag must
          // be set before DropDownControl is called.
          c.Tag = edSvc;
          // DropDownControl returns only after the drop-down closes, so the control's Image is
          // final when it is read next.
          edSvc.DropDownControl(c);
          value = c.Image;
          // Color.Empty in Trasparent means no color was chosen; otherwise that color is made
          // transparent on the returned bitmap itself.
          if (c.Image != null && c.Trasparent != Color.Empty) (value as Bitmap).MakeTransparent(c.Trasparent);
        }
      }
      return base.EditValue(context, provider, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      if (context != null)
        return UITypeEditorEditStyle.DropDown;

      return base.GetEditStyle(context);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
      return true;
    }

    /// <summary>
    /// The grid calls this for the small preview box beside the value; any Image is scaled into
    /// e.Bounds, and other values leave the box empty.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void PaintValue(PaintValueEventArgs e) {
      Graphics gr = e.Graphics;

      if (e.Value is Image)
        gr.DrawImage(e.Value as Image, e.Bounds);
    }

    /// <summary>
    /// Factory hook called once per EditValue; the base version returns a control with no size
    /// restriction.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual ImageControl CreateMethod(Bitmap ABitmap) {
      return new ImageControl(ABitmap);
    }
  }

  internal class Image9DropDownEditor : ImageDropDownEditor {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override ImageControl CreateMethod(Bitmap ABitmap) {
      return new ImageControl9(ABitmap);
    }
  }
  internal class Image16DropDownEditor : ImageDropDownEditor {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override ImageControl CreateMethod(Bitmap ABitmap) {
      return new ImageControl16(ABitmap);
    }
  }
  internal class ImageAnyDropDownEditor : ImageDropDownEditor {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override ImageControl CreateMethod(Bitmap ABitmap) {
      return new ImageControl(ABitmap);
    }
  }

  /// <summary>
  /// A drop-down list of image actions. The clicked entry's index selects the action, and
  /// EnabledSize, when not empty, is passed to the picture dialog.
  /// </summary>
  [ToolboxItem(false)]
  internal class ImageControl : UserControl {
    private Bitmap FImage;
    private TreeView treeView1;
    /// <summary>
    /// Size.Empty means no size is passed; ImageControl9 and ImageControl16 set it in their
    /// constructors, which finish before any click can read it.
    /// </summary>
    protected Size EnabledSize = Size.Empty;
    private Color FTran = Color.Empty;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ImageControl(Bitmap AImage) {
      FImage = AImage;
      InitializeComponent();
      AutoSize = true;
      treeView1.MouseDown += new MouseEventHandler(_MouseDown);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void _MouseDown(object s, MouseEventArgs e) {
      TreeNode nd = treeView1.GetNodeAt(e.Location);
      // A click outside any entry does nothing and leaves the drop-down open.
      if (nd == null) return;
      switch (nd.Index) {
        case 0:
          FImage = null;
          break;
        case 1:
          // DialogAll.ShowDialog receives the current bitmap by reference, and its return value
          // replaces it.
          if (EnabledSize == Size.Empty)
            FImage = DialogAll.ShowDialog(ref FImage);
          else
            FImage = DialogAll.ShowDialog(ref FImage, EnabledSize);
          break;
        case 2:
          if (FImage != null) {
            // If the color dialog returns Color.Empty, MakeTransparent is called without a color
            // instead of with the chosen one.
            Color c = DialogAll.ShowDialog(Color.Empty);
            if (c != Color.Empty)
              FImage.MakeTransparent(c);
            else
              FImage.MakeTransparent();
          }
          break;
      }
      ((IWindowsFormsEditorService)Tag).CloseDropDown();
    }

    public Bitmap Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return FImage; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set { FImage = value; } }
    public Color Trasparent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get { return FTran; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set { FTran = value; } }

    /// <summary>
    /// Builds the list in code; the order of the nodes passed to AddRange fixes their Index values
    /// and so which case in _MouseDown each entry triggers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponent() {
      TreeNode tn1 = new TreeNode("None");
      TreeNode tn2 = new TreeNode("Custom...");
      TreeNode tn3 = new TreeNode("Transparent");
      treeView1 = new TreeView();

      SuspendLayout();

      treeView1.Location = new System.Drawing.Point(3, 3);
      treeView1.Margin = new System.Windows.Forms.Padding(1);
      treeView1.MinimumSize = new System.Drawing.Size(128, 64);
      treeView1.Name = "treeView1";

      tn1.Name = "Node0";
      tn1.Text = "None";
      tn2.Name = "Node1";
      tn2.Text = "Open picture...";
      tn3.Name = "Node2";
      tn3.Text = "Transparent";
      treeView1.Nodes.AddRange(new TreeNode[] { tn1, tn2 });
      treeView1.ShowLines = false;
      treeView1.ShowPlusMinus = false;
      treeView1.ShowRootLines = false;

      treeView1.Dock = DockStyle.Fill;
      treeView1.Size = new System.Drawing.Size(128, 42);
      treeView1.TabIndex = 1;

      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Controls.Add(treeView1);
      Name = "TImageUserControl";
      Size = new System.Drawing.Size(132, 42);
      ResumeLayout(false);
    }
  }

  /// <summary>
  /// Passes a 9 by 9 size to the picture dialog through EnabledSize.
  /// </summary>
  internal class ImageControl9 : ImageControl {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ImageControl9(Bitmap AImage) : base(AImage) {
      EnabledSize = new Size(9, 9);
    }
  }
  /// <summary>
  /// Passes a 16 by 16 size to the picture dialog through EnabledSize.
  /// </summary>
  internal class ImageControl16 : ImageControl {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ImageControl16(Bitmap AImage) : base(AImage) {
      EnabledSize = new Size(16, 16);
    }
  }

  /// <summary>
  /// Modal editor for TLines3D values shown in GridEditorLines3D; the dialog's Lines3D replaces the
  /// value only on OK.
  /// </summary>
  internal class TLines3DEditor : UITypeEditor {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      if ((context != null) && (provider != null)) {
        IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
          provider.GetService(typeof(IWindowsFormsEditorService));

        // If we can get an edit service, edit the value.
        if (edSvc != null) {
          using (GridEditorLines3D g = new GridEditorLines3D((TLines3D)value)) {
            if (edSvc.ShowDialog(g) == DialogResult.OK) {
              value = g.Lines3D;
            }
          }
        }
      }
      return base.EditValue(context, provider, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      if (context != null)
        return UITypeEditorEditStyle.Modal;
      return base.GetEditStyle(context);
    }
  }

  /// <summary>
  /// Wraps one shared OpenFileDialog, created and configured once in the static constructor; call
  /// ShowDialog before reading Image.
  /// </summary>
  internal class PicturesDialog {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static PicturesDialog() {
      // Create an instance of the open file dialog box.
      dlgOpen = new OpenFileDialog();
      dlgOpen.CheckFileExists = true;
      dlgOpen.DefaultExt = ".bmp";
      dlgOpen.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
      dlgOpen.Title = "Select Image";
    }

    /// <summary>
    /// Static, so all instances share the last loaded image, and it is returned again when no file
    /// exists at the current FileName.
    /// </summary>
    private static Image FImage;
    private static OpenFileDialog dlgOpen;

    public Bitmap Image { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      try {
        // Each read of Image reloads the file through Image.FromFile, giving a new Image object.
        // An empty FileName makes the FileInfo constructor throw, and the rethrow passes that
        // exception to the caller.
        System.IO.FileInfo fi = new System.IO.FileInfo(dlgOpen.FileName);
        if (fi.Exists) FImage = System.Drawing.Image.FromFile(fi.FullName);
      } catch { throw; }
      // The cast assumes a raster image; a file that loads as another Image kind, such as a
      // metafile, throws InvalidCastException here.
      return (Bitmap)FImage;
    } }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DialogResult ShowDialog() {
      return dlgOpen.ShowDialog();
    }
  }
}
