using System.ComponentModel;

namespace SydeMex.CyriTia
{
    /// <summary>
    /// The product's protection check that the exports run before they start. It goes through
    /// the product's own licence mechanism, exactly as TOLAPCube's constructor does: this type is
    /// marked with the product's licence provider (SydeMexLicenseProvider) and validated with
    /// LicenseManager.Validate, which throws a LicenseException when the provider refuses. It holds
    /// no key and lets nothing past the provider.
    /// </summary>
    [LicenseProvider(typeof(SydeMex.CyriTia.Web.SydeMexLicenseProvider))]
    internal sealed class TSecurity
    {
        private TSecurity()
        {
        }

        internal static void CheckDefensePropogator()
        {
            LicenseManager.Validate(typeof(TSecurity));
        }
    }
}
