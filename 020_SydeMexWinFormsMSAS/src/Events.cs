namespace SydeMex.WinForms.MSAS
{
}
