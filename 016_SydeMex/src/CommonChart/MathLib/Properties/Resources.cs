namespace SydeMex.CommonChart.MathLib.Properties
{
    /// <summary>
    ///   The interpolation algorithms' error messages, read from Resources.resx under this class's name.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("SydeMex.CommonChart.MathLib.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string ArgumentVectorsSameLengths { get { return ResourceManager.GetString("ArgumentVectorsSameLengths"); } }

        internal static string InvalidLeftBoundaryCondition { get { return ResourceManager.GetString("InvalidLeftBoundaryCondition"); } }

        internal static string InvalidRightBoundaryCondition { get { return ResourceManager.GetString("InvalidRightBoundaryCondition"); } }
    }
}
