using System;

#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web.Design
#else
namespace SydeMex.WinForms.Desktop.Controls
#endif
{
    /// <summary>
    /// The cube wizard without the editor's window (the "preview"): the steps of TCubeWizard (the
    /// fact table, then whether to build the structure) run over an editor that is prepared but
    /// not shown, so the structure it builds goes straight into the cube.
    /// </summary>
    public static class OLAPCubeWizard
    {
        /// <summary>True when the cube has a structure afterwards.</summary>
        public static bool EditCubeHidePreview(TOLAPCube ACube)
        {
            using (TCubeEditor editor = new TCubeEditor(ACube))
            {
                editor.PrepareShowEditor();
                TCubeWizard.ShowFor(editor);
            }
            return !TCubeEditor.EmptyCube(ACube);
        }
    }
}
