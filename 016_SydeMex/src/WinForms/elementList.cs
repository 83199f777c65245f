using System.Collections.Generic;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The basic elements (text, rectangles, pictures) that a PDF container is made of.
    /// </summary>
    internal class elementList : List<pdfElement>
    {
    }
}
