/*
 * Holds the image paths a toolbox uses and turns them into the URLs it renders. Each public image
 * setter stores null or empty as "", so the getters never return null. SeparatorPath and BgPath
 * pick either the user-set path, passed through the owner's ResolveClientUrl, or a fixed default
 * image name, passed to the owner's ImageUrl. Both read fOwner, so it must be assigned before
 * either is read. The properties are marked as URLs with an image URL editor and a default of "".
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.Design;

namespace SydeMex.CyriTia.Web
{
  [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
  public class TToolboxSettings
  {
    /// <summary>
    /// Assigned from elsewhere in the assembly and null until then; SeparatorPath and BgPath
    /// dereference it without a check.
    /// </summary>
    internal TOLAPToolbox fOwner;
    private string fStarterImage = "";
    [NotifyParentProperty(true)]
    [Description("Relative path to the starter Toolbox image")]
    [DefaultValue("")]
    [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
    [UrlProperty()]
    public string StarterImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return fStarterImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Null and "" both end up as "", which keeps the stored value equal to DefaultValue("")
        // and lets the path getters use one emptiness test.
        if (string.IsNullOrEmpty(value))
        {
          fStarterImage = "";
          return;
        }
        fStarterImage = value;
      }
    }

    private string fCloserImage = "";
    [NotifyParentProperty(true)]
    [Description("Relative path to the closer Toolbox image")]
    [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
    [UrlProperty()]
    [DefaultValue("")]
    public string CloserImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return fCloserImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Same null-to-empty rule as StarterImage.
        if (string.IsNullOrEmpty(value))
        {
          fCloserImage = "";
          return;
        }
        fCloserImage = value;
      }
    }

    private string fSeparatorImage = "";
    [NotifyParentProperty(true)]
    [Description("Relative path to the separator image")]
    [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
    [UrlProperty()]
    [DefaultValue("")]
    public string SeparatorImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return fSeparatorImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Same null-to-empty rule, which SeparatorPath relies on to choose its default.
        if (string.IsNullOrEmpty(value))
        {
          fSeparatorImage = "";
          return;
        }
        fSeparatorImage = value;
      }
    }

    internal string SeparatorPath
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // For example, with SeparatorImage "" this returns the owner's
        // ImageUrl("ToolSeparator.gif"); with "img/sep.png" it returns the owner's
        // ResolveClientUrl("img/sep.png").
        if (string.IsNullOrEmpty(SeparatorImage))
          return fOwner.ImageUrl("ToolSeparator.gif");
        return fOwner.ResolveClientUrl(SeparatorImage);
      }
    }
    private string fBgImage = "";
    [NotifyParentProperty(true)]
    [Description("Relative path to the backround toolbox image")]
    [UrlProperty()]
    [Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
    [DefaultValue("")]
    public string BgImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return fBgImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          fBgImage = "";
          return;
        }
        fBgImage = value;
      }
    }

    internal string BgPath
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Same choice as SeparatorPath, with "Toolbg.gif" as the default image name.
        if (string.IsNullOrEmpty(BgImage))
          return fOwner.ImageUrl("Toolbg.gif");
        return fOwner.ResolveClientUrl(BgImage);
      }
    }

    /// <summary>
    /// All image fields start as "" from their initializers; fOwner stays null here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TToolboxSettings()
    {
    }

  }
}
