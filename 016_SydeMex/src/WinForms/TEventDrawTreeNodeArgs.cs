using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of the OnDrawTreeNode event of the cube structure tree.
    /// </summary>
    public class TEventDrawTreeNodeArgs : EventArgs
    {
    }
}
