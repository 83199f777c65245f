using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
    internal class TgCustomPanel : UserControl
    {
    }
}
