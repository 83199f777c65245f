namespace SydeMex.WinForms
{
/// <summary>
/// Describes the method to handle the <see cref="TImageExport.OnDrillthroughAction"/> event.
/// </summary>
public delegate void DrillthroughActionEvent(object sender, DrillthroughActionArgs e);

}
