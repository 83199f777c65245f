/*
 * Stores a grid toolbox button's settings in private fields behind plain get/set overrides, and at
 * render time picks between the inherited button rendering and a separator drawn by the owner. The
 * properties only store values. RenderContents reads the button type to choose which path to take.
 */
using System.ComponentModel;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;
using System.Drawing.Design;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// This file is a part of internal structure of CyriTiaGrid and is not intended for developer use.
	/// </summary>
	public class TCustomToolboxButton : TCommonToolboxButton {
	    private bool fPressed;
	    private TToolButtonType fType;
	    /// <summary>
	    /// The image, tooltip and script fields start as empty strings, not null.
	    /// </summary>
	    private string fImage = string.Empty;
	    private string fPressedImage = string.Empty;
	    private string fTooltip = string.Empty;
	    private bool fVisible = true;
	    private string fClientScript = string.Empty;
	    /// <summary>
	    /// A new button uses Postback handling until HandlingType is assigned.
	    /// </summary>
	    private TClientActionHandlingType fHandlingType = TClientActionHandlingType.Postback;

	    public TCustomToolboxButton() {}

	    public override string Image
	    {
	      get { return fImage; }
	      set { fImage = value; }
	    }

	    public override string PressedImage
	    {
	      get { return fPressedImage; }
	      set { fPressedImage = value; }
	    }

	    public override bool IsPressed
	    {
	      get { return fPressed; }
	      set { fPressed = value; }
	    }


	    public override string Tooltip
	    {
	      get { return fTooltip; }
	      set { fTooltip = value; }
	    }

	    public override bool Visible
	    {
	      get { return fVisible; }
	      set { fVisible = value; }
	    }
	
	    public override string ClientScript
	    {
	    	get { return fClientScript; }
	    	set { fClientScript = value; }
	    }

	    public override TClientActionHandlingType HandlingType
	    {
	      get { return fHandlingType; }
	      set { fHandlingType = value; }
	    }

	    [Description("Indicates whether this button is a button or "+
	    						"a separator image.")]
      [NotifyParentProperty(true)]
	    [DefaultValue(false)]
	    public TToolButtonType ButtonType
	    {
	      get { return fType; }
	      set { fType = value; }
	    }

	    internal override void RenderContents(System.Web.UI.HtmlTextWriter writer)
	    {
	      // Only btButton goes through base.RenderContents. Any other ButtonType value hands
	      // rendering to fOwner.RenderSeparator, so none of this button's image, tooltip or script
	      // settings are read on that path.
	      if (fType == TToolButtonType.btButton)
        {
	        base.RenderContents(writer);
        }
	      else
	      {
	        fOwner.RenderSeparator(writer);
	      }
	    }
	}
}
