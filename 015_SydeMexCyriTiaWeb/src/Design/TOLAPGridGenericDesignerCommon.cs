/*
 * Base control designer that, when initialized, makes sure the web site's configuration registers
 * this library's controls under a tag prefix. The entry is added and the configuration saved only
 * when no existing entry names this assembly.
 */
#region

using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web.Configuration;
using System.Configuration;
using System.Web.UI.Design.WebControls;
using System.Web.UI.Design;
using System.Runtime.CompilerServices;

#endregion

namespace SydeMex.CyriTia.Web.Design
{
    //****************************************************************
    // TOLAPGridGenericDesignerCommon class
    //****************************************************************
    internal class TOLAPGridGenericDesignerCommon : CompositeControlDesigner
    {

        #region Add

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize(IComponent component)
        {
            // The base setup runs first so that the site's services are available to GetService.
            base.Initialize(component);
            AddAdd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAdd()
        {
            // The service is only present in a web design host; when it is missing, the
            // registration is skipped without error.
            IWebApplication fWebApplication = GetService(typeof(IWebApplication)) as IWebApplication;
            if (fWebApplication != null)
            {
                // false opens the configuration for writing, which the later Save needs.
                System.Configuration.Configuration configuration = fWebApplication.OpenWebConfiguration(false);
                if (configuration != null)
                {
                    PagesSection fPages = configuration.GetSection("system.web/pages") as PagesSection;
                    if (fPages != null)
                    {
                        Boolean AddCube = false;
                        foreach (TagPrefixInfo TagPref in fPages.Controls)
                        {
                            // The lowercase comparison matches the assembly name in any casing;
                            // finding one match is enough.
                            if (TagPref.Assembly.ToLower() == "sydemex.cyritia.web")
                            {
                                AddCube = true;
                                break;
                            }
                        }
                        if (!AddCube)
                        {
                            // The tag prefix, namespace and assembly are set to the same name, and
                            // tag name and source are left empty.
                            TagPrefixInfo tagPrefixInfo = new TagPrefixInfo("SydeMex.CyriTia.Web", "SydeMex.CyriTia.Web", "SydeMex.CyriTia.Web", "", "");
                            fPages.Controls.Add(tagPrefixInfo);

                            // Modified mode writes only changed settings, and saving only when the
                            // entry was added keeps repeated designer loads from rewriting the
                            // file.
                            configuration.Save(ConfigurationSaveMode.Modified);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
