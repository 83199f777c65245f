/*
 * Extension methods that open a TOLAPCube in the cube editor or wizard and return its bool result.
 */
namespace SydeMex.WinForms.Desktop
{
    public static class Extensions
    {
        public static bool ShowEditor(this TOLAPCube aCube)
        {
            return TCubeEditor.EditorInner(aCube);
        }

        public static bool ShowWizard(this TOLAPCube aCube)
        {
            return SydeMex.WinForms.Desktop.Controls.OLAPCubeWizard.EditCubeHidePreview(aCube);
        }

        public static bool ShowEditor(this TOLAPCube aCube, bool autoMode)
        {
            // An empty cube goes to the wizard only when autoMode is true; otherwise the editor
            // opens.
            if (autoMode && TCubeEditor.EmptyCube(aCube))
                return ShowWizard(aCube);
            return ShowEditor(aCube);
        }
    }
}
