// Stand-in for InnovaStudio's WYSIWYG rich-text editor, an outside web control these machines do not
// have: a multi-line text box with the members the helpdesk pages use (Text, Width, Height, Visible).
using System.Web.UI.WebControls;

namespace InnovaStudio
{
    public class WYSIWYGEditor : TextBox
    {
        public WYSIWYGEditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
