/*
 * Carries the data of an event that fills a conditional-formatting menu: the list of commands, the
 * menu items built for them and the currently selected command. Null lists become empty lists, and
 * the selection starts at the first command, or null when there are none.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid {
    public class TEventFillConditionalMenuArgs {
        private List<TConditionalCommand> _List;
        private List<ToolStripMenuItem> _Menu;
        private TConditionalCommand _SelectCommand;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventFillConditionalMenuArgs(List<TConditionalCommand> AList, List<ToolStripMenuItem> AMenu) {
            // The caller's list itself is kept, not a copy, so handlers that add commands change
            // the caller's list.
            _List = (AList == null) ? (new List<TConditionalCommand>()) : AList;
            _Menu = (AMenu == null) ? (new List<ToolStripMenuItem>()) : AMenu;
            // With an empty list SelectCommand stays null until a handler sets it.
            if (_List.Count > 0)
                _SelectCommand = _List[0];
        }
        public List<TConditionalCommand> Commands {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _List; }
        }
        public List<ToolStripMenuItem> Menus {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Menu; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Menu = value; }
        }
        public TConditionalCommand SelectCommand {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SelectCommand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _SelectCommand = value; }
        }
    }
}
