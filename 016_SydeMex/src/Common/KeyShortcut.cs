/*
 * Turns a Keys value into menu-style text: the modifier names in a fixed Ctrl, Shift, Alt order,
 * then the key itself, joined by plus signs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// A key with its modifiers, written the way menus show shortcuts, e.g. "Ctrl+Shift+D".
    /// </summary>
    internal class KeyShortcut
    {
        private readonly Keys FKeys;

        public KeyShortcut(Keys AKeys)
        {
            FKeys = AKeys;
        }

        public override string ToString()
        {
            List<string> parts = new List<string>();
            if ((FKeys & Keys.Control) == Keys.Control) parts.Add("Ctrl");
            if ((FKeys & Keys.Shift) == Keys.Shift) parts.Add("Shift");
            if ((FKeys & Keys.Alt) == Keys.Alt) parts.Add("Alt");
            // Masking with KeyCode drops the modifier bits. A lone modifier key is skipped, so
            // Control with ControlKey gives "Ctrl", not "Ctrl+ControlKey", and Keys.None gives an
            // empty string.
            Keys key = FKeys & Keys.KeyCode;
            if (key != Keys.None && key != Keys.ControlKey && key != Keys.ShiftKey && key != Keys.Menu)
                parts.Add(key.ToString());
            return string.Join("+", parts.ToArray());
        }
    }
}
