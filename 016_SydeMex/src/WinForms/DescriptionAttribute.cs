namespace SydeMex.WinForms
{
}
