/*
 * Carries the command list and menu items to a handler that fills the conditional-format menu, and
 * tracks which command is selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms.Grid
{
    public class TEventFillConditionalMenuArgs
    {
        private List<TConditionalCommand> FTCommands;
        private List<ToolStripMenuItem> FTMenus;
        private TConditionalCommand FTSelectedCommand;

        public TEventFillConditionalMenuArgs(List<TConditionalCommand> AList, List<ToolStripMenuItem> AMenu)
        {
            // A null list becomes an empty one; any other list is kept by reference, so the
            // handler's changes reach the caller's list.
            FTCommands = (AList == null) ? new List<TConditionalCommand>() : AList;
            FTMenus = (AMenu == null) ? new List<ToolStripMenuItem>() : AMenu;

            // The first command is preselected; with an empty list SelectCommand stays null.
            if (FTCommands.Count > 0)
                FTSelectedCommand = FTCommands[0];
        }

        public List<TConditionalCommand> Commands
        {
            get
            {
                return FTCommands;
            }
        }

        public List<ToolStripMenuItem> Menus
        {
            get
            {
                return FTMenus;
            }
            set
            {
                FTMenus = value;
            }
        }

        public TConditionalCommand SelectCommand
        {
            get
            {
                return FTSelectedCommand;
            }
            set
            {
                FTSelectedCommand = value;
            }
        }
    }
}
