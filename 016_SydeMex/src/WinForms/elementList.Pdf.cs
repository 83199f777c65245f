using System.Collections.Generic;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The basic elements (text, rectangles, pictures) that a PDF container is made of. (The file
    /// name differs from ElementList.cs by more than case, which MSBuild would take as one item.)
    /// </summary>
    internal class elementList : List<pdfElement>
    {
    }
}
