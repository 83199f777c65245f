namespace SydeMex.CyriTia.Web
{
}
