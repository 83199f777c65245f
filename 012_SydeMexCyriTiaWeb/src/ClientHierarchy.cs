using System.ComponentModel;
using System.Linq;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Describes a hierarchy of the cube as the Silverlight client receives it (the client reads the
    /// same public fields).
    /// </summary>
    public class ClientHierarchy
    {
        public string DisplayName;
        public string UniqueName;
        [DefaultValue(false)]
        public bool IsFiltered;
        [DefaultValue(false)]
        public bool IsDate;
        [DefaultValue("")]
        public string Group = "";
        [DefaultValue("")]
        public string Description = "";
        [DefaultValue(THierarchyOrigin.hoAttribute)]
        public THierarchyOrigin Origin = THierarchyOrigin.hoAttribute;
        [DefaultValue(true)]
        public bool AllowFilter = true;
        [DefaultValue(false)]
        public bool UnfetchedMembersVisible;
        [DefaultValue(null)]
        public ClientLevel[] Levels;

        /// <summary>Initializes a new instance of the ClientHierarchy class</summary>
        public ClientHierarchy() { }

        internal ClientHierarchy(THierarchy h)
        {
            DisplayName = h.DisplayName;
            UniqueName = h.UniqueName;
            IsFiltered = h.Filtered;
            IsDate = h.IsDate;
            Group = h.DisplayFolder ?? "";
            Description = h.Description ?? "";
            Origin = h.Origin;
            AllowFilter = h.AllowFilter;
            UnfetchedMembersVisible = h.UnfetchedMembersVisible;
            // The levels are known only once the hierarchy has been initialized.
            if (h.Levels != null)
                Levels = (from TLevel l in h.Levels select new ClientLevel(l)).ToArray();
        }
    }
}
