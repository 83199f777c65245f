using System;
using System.Collections.Generic;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The members, or member names, of one page of the hierarchy editor's tree, in tree order.
    /// </summary>
    internal class ElementList<T> : List<T>
    {
    }
}
