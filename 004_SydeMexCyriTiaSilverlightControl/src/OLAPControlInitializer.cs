/*
 * When an OLAPControl is added in the designer, adds project references to System.Windows.Controls
 * and to the SydeMex.CyriTia.Silverlight assembly, using the control assembly's version, culture
 * and key and its folder on disk, while skipping any references the project already has.
 */
namespace SydeMex.CyriTia.Silverlight.Controls.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Win32;
    using Microsoft.Windows.Design;
    using Microsoft.Windows.Design.Model;

    internal class OLAPControlInitializer : DefaultInitializer
    {
        public override void InitializeDefaults(ModelItem item, EditingContext context)
        {
            base.InitializeDefaults(item, context);

            string sVersion = item.ItemType.Assembly.FullName;
            // Keeps everything from the first comma on, so "Name, Version=..., Culture=...,
            // PublicKeyToken=..." becomes ", Version=..., Culture=..., PublicKeyToken=...".
            sVersion = sVersion.Substring(sVersion.IndexOf(','));

            AssemblyReferences sa = (AssemblyReferences)context.Items.First(i => i is AssemblyReferences);

            List<AssemblyName> lan = new List<AssemblyName>();

            lan.Add(new AssemblyName("System.Windows.Controls, Version=2.0.5.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));

            AssemblyName anCustom = new AssemblyName("SydeMex.CyriTia.Silverlight" + sVersion);
            anCustom.CodeBase = item.ItemType.Assembly.CodeBase.Substring(0, item.ItemType.Assembly.CodeBase.Length - item.ItemType.Assembly.ManifestModule.Name.Length) + "SydeMex.CyriTia.Silverlight.dll";

            lan.Add(anCustom);
            // Only names whose full name is not already referenced are added.
            AssemblyReferences ar = new AssemblyReferences(lan.Where(i => sa.ReferencedAssemblies.All(i2 => i2.FullName != i.FullName)));

            context.Items.SetValue(ar);
        }
    }
}
