using System.ComponentModel.Design;
using System.Reflection;

namespace SydeMex.CyriTia.Web.Design
{
    /// <summary>
    /// Adds references to the project of the page being designed (through the designer's type
    /// resolution service), so that the assemblies a control needs at run time are deployed with it.
    /// </summary>
    internal static class ReferencesHelper
    {
        internal static void EnsureReferences(IDesignerHost host, string[] assemblies)
        {
            ITypeResolutionService resolver = host == null ? null : host.GetService(typeof(ITypeResolutionService)) as ITypeResolutionService;
            if (resolver == null)
                return;
            foreach (string name in assemblies)
                resolver.ReferenceAssembly(new AssemblyName(name));
        }
    }
}
