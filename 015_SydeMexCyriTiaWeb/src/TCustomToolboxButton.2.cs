using System.Web.UI;
using System.Web.UI.WebControls;
using Common = SydeMex.CyriTia.Common;
using SydeMex.MiniCompiler;
using SydeMex.MiniCompiler.Resources;
using System.ComponentModel;
using System.Resources;

namespace SydeMex.CyriTia.Web
{    
    public class TCustomToolboxButton : TCommonToolboxButton
    {
        string fImage, fPressedImage, fTooltip, fClientScript;
        bool fPressed, fVisible;
        Common.TClientActionHandlingType fHandlingType;
        /// <summary>
        /// fType is never set in the constructor, so ButtonType returns the enum's default value
        /// until assigned.
        /// </summary>
        TToolButtonType fType;

        public TCustomToolboxButton()
        {
            // String members start empty rather than null, so a new button reads as having no
            // icon, tooltip or script.
            this.fImage = string.Empty;
            this.fPressedImage = string.Empty;
            this.fTooltip = string.Empty;
            // New buttons are shown by default. fPressed keeps its default of false.
            this.fVisible = true;
            this.fClientScript = string.Empty;
            // Commands are handled on the client unless configured otherwise.
            this.fHandlingType = Common.TClientActionHandlingType.ClientOnly;
        }

        /// <summary>
        /// Название файла с иконкой кнопки
        /// </summary>
        public override string Image
        {
            get { return this.fImage; }
            // Setters store values unchanged. A null is accepted and returned as is.
            set { this.fImage = value; }
        }

        /// <summary>
        /// Название файла с иконкой для состояния "Нажатое"
        /// </summary>
        public override string PressedImage
        {
            get { return this.fPressedImage; }
            set { this.fPressedImage = value; }
        }

        /// <summary>
        /// Состояние кнопки: нажатая или нет
        /// </summary>
        public override bool IsPressed
        {
            get { return this.fPressed; }
            set { this.fPressed = value; }
        }

        /// <summary>
        /// Текст всплывающей подсказки
        /// </summary>
        public override string Tooltip
        {
            get { return this.fTooltip; }
            set { this.fTooltip = value; }
        }

        /// <summary>
        /// Flag that indicates whether the button should show itself in the toolbar
        /// or not
        /// </summary>
        public override bool Visible
        {
            get { return fVisible; }
            set { fVisible = value; }
        }

        /// <summary>
        /// ClientScript To Be Registered At The Client's Host Page
        /// </summary>
        public override string ClientScript
        {
            get { return fClientScript; }
            set { fClientScript = value; }
        }

        /// <summary>
        /// Indicates whether the button's commands should be handled on the
        /// Client, on the Server or both
        /// </summary>
        public override Common.TClientActionHandlingType HandlingType
        {
            get { return fHandlingType; }
            set { fHandlingType = value; }
        }

        /// <summary>
        /// Indicates whether this button is a button or a separator image.
        /// </summary>
        [DefaultValue(false), NotifyParentProperty(true),
        Description("Indicates whether this button is a button or a separator image.")]
        public TToolButtonType ButtonType
        {
            get
            {
                return fType;
            }
            set
            {
                fType = value;
            }
        }



        internal override void RenderContents(HtmlTextWriter writer)
        {
            // Only the Button value renders the normal button markup. Every other ButtonType value
            // falls through to the separator branch.
            if (fType == TToolButtonType.Button)
            {
                base.RenderContents(writer);
            }
            else
            {
                // Separator drawing is delegated, so fOwner has to be assigned before a non-button
                // entry is rendered.
                fOwner.RenderSeparator(writer);
            }
        }


    }
}
