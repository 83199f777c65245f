/*
 * Defines a toolbox button whose icon, tooltip text and saved file name depend on an export format
 * key and a GUID given through Init. Init should run before the button is used, because ButtonID,
 * which keys the file name entry in the inherited fState, comes from that GUID. Several inherited
 * properties are hidden from designers, and pressed state and pressed image are fixed.
 */
namespace SydeMex.CyriTia.Web
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Web.UI;

  [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
  public class TImagesToolboxButton : TCommonToolboxButton
  {
    private const string __FileName = "Slice";
    /// <summary>
    /// Chooses the icon and the format word used in the tooltip.
    /// </summary>
    internal TConvertType.TKey fImageType;
    Guid fID;

    internal void Init(Guid guid, TConvertType.TKey imagetype)
    {
      fID = guid;
      fImageType = imagetype;
    }

    [UrlProperty()]
    [Description("The name of the file to export (without extension)")]
    [DefaultValue("Slice")]
    [NotifyParentProperty(true)]
    public override string FileName
    {
      get
      {
        // A null entry, never stored because the setter removes it, falls back to the default
        // name.
        return (string)fState[ButtonID + "FileName"] ?? __FileName;
      }
      set
      {
        // Storing nothing for the default keeps state small; assigning "Slice" or an empty string
        // both read back as "Slice".
        if (string.IsNullOrEmpty(value) || value == __FileName)
        {
          fState.Remove(ButtonID + "FileName");
          return;
        }
        fState[ButtonID + "FileName"] = value;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(
           DesignerSerializationVisibility.Hidden), EditorBrowsable(
           EditorBrowsableState.Never)]
    public override Common.TClientActionHandlingType HandlingType
    {
      get
      {
        return base.HandlingType;
      }
      set
      {
        base.HandlingType = value;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden), EditorBrowsable(
            EditorBrowsableState.Never)]
    public override string PressedImage
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    [Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden), EditorBrowsable(
            EditorBrowsableState.Never)]
    public override string ClientScript
    {
      get
      {
        return base.ClientScript;
      }
      set
      {
        base.ClientScript = value;
      }
    }

    protected override string RealImage()
    {
      // Only when no explicit image is set is one picked from the format, e.g. ctPDF gives
      // fOwner.ImageUrl("e_pdf.gif").
      if (string.IsNullOrEmpty(base.Image))
      {
        var ico = "";
        switch (fImageType)
        {
          case TConvertType.TKey.ctJPG:
            ico = "bmp";
            break;
          case TConvertType.TKey.ctCSV:
            ico = "csv";
            break;
          case TConvertType.TKey.ctHTML:
            ico = "html";
            break;
          case TConvertType.TKey.ctPDF:
            ico = "pdf";
            break;
          case TConvertType.TKey.ctTXT:
            ico = "txt";
            break;
          case TConvertType.TKey.ctXLS:
            ico = "xls";
            break;
        }
        return fOwner.ImageUrl("e_" + ico + ".gif");
      }
      return base.Image;
    }

    public override string Tooltip
    {
      get
      {
        if (string.IsNullOrEmpty(base.Tooltip))
        {
          // The {0} placeholder is filled by RealTooltip with the format word.
          return "Export OLAP slice to {0} format";
        }
        return base.Tooltip;
      }
      set
      {
        base.Tooltip = value;
      }
    }

    protected override string RealTooltip()
    {
      var ico = "";
      switch (fImageType)
      {
        case TConvertType.TKey.ctJPG:
          ico = "JPEG";
          break;
        case TConvertType.TKey.ctCSV:
          ico = "CSV";
          break;
        case TConvertType.TKey.ctHTML:
          ico = "HTML";
          break;
        case TConvertType.TKey.ctPDF:
          ico = "PDF";
          break;
        case TConvertType.TKey.ctTXT:
          ico = "text";
          break;
        case TConvertType.TKey.ctXLS:
          ico = "MS Excel";
          break;
        case TConvertType.TKey.ctXPS:
          ico = "XPS";
          break;
      }
      // A custom Tooltip without {0} comes back unchanged; one with {1} or higher makes
      // string.Format throw a FormatException.
      return string.Format(Tooltip, ico);
    }

    [DesignerSerializationVisibility(
           DesignerSerializationVisibility.Hidden), EditorBrowsable(
           EditorBrowsableState.Never)]
    public override string ButtonID
    {
      get
      {
        // The setter ignores input, so the ID can change only through Init.
        return fID.ToString();
      }
      set
      {
      }
    }

    [Browsable(false), DesignerSerializationVisibility(
           DesignerSerializationVisibility.Hidden), EditorBrowsable(
           EditorBrowsableState.Never)]
    public override bool IsPressed
    {
      get
      {
        return false;
      }
      set
      {
      }
    }
  }
}
