using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Represets the method that will handle the DataConverter event.
    /// </summary>
    public delegate void DataConverterHandler(object sender, DataConverterHandlerArgs e);
}
