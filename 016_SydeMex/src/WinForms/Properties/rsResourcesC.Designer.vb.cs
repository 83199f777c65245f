namespace SydeMex.WinForms.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class rsResourcesC
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is internal and empty. All members are static, so callers never need an
        /// instance.
        /// </summary>
        internal rsResourcesC()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created lazily and without a lock. Two threads arriving together
                // may each build one, and the last assignment wins. Both are built from the same
                // name and assembly, so they resolve the same icons.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the manifest name of the embedded resources in this
                    // assembly. If the namespace or file is renamed without updating this string,
                    // every icon lookup throws MissingManifestResourceException on first use.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SydeMex.WinForms.Properties.rsResourcesC", typeof(rsResourcesC).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // The value is held in a static field, so setting it changes lookups for every thread
            // at once, not just the caller's thread. Assigning null restores the default, where
            // each lookup uses the calling thread's CurrentUICulture.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap CenterStringText
        {
            get
            {
                // With resourceCulture null, GetObject resolves against the current UI culture and
                // falls back to the neutral resources when no culture-specific icon exists. Keys
                // are matched case-sensitively, so "CenterStringText" must keep this exact
                // spelling.
                object obj = ResourceManager.GetObject("CenterStringText", resourceCulture);
                // GetObject returns null when no resource has this key, and casting null yields
                // null, so callers can receive null rather than an exception. A resource of some
                // other type under this key makes the cast throw InvalidCastException.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap CenterText
        {
            get
            {
                object obj = ResourceManager.GetObject("CenterText", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap clear
        {
            get
            {
                // The lowercase key "clear" differs from the capitalised keys around it and must
                // stay lowercase to be found.
                object obj = ResourceManager.GetObject("clear", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Copy
        {
            get
            {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Decrease
        {
            get
            {
                object obj = ResourceManager.GetObject("Decrease", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap delgroup
        {
            get
            {
                // The key "delgroup" is lowercase and must match the resource entry exactly.
                object obj = ResourceManager.GetObject("delgroup", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Edit
        {
            get
            {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FillDown
        {
            get
            {
                object obj = ResourceManager.GetObject("FillDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FillUp
        {
            get
            {
                object obj = ResourceManager.GetObject("FillUp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Font
        {
            get
            {
                // Font here is a Bitmap icon, not a System.Drawing.Font. It is reached through
                // this class name, so it does not clash with the drawing type.
                object obj = ResourceManager.GetObject("Font", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImagePos
        {
            get
            {
                object obj = ResourceManager.GetObject("ImagePos", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Lines
        {
            get
            {
                object obj = ResourceManager.GetObject("Lines", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadPicture
        {
            get
            {
                object obj = ResourceManager.GetObject("LoadPicture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap NewDocument
        {
            get
            {
                object obj = ResourceManager.GetObject("NewDocument", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap opacity
        {
            // The key "opacity" is lowercase, unlike most neighbours, and must keep that spelling.
            get
            {
                object obj = ResourceManager.GetObject("opacity", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Properties
        {
            // This property is named the same as the enclosing namespace segment. Code inside this
            // class that means the namespace must use the qualified name to avoid resolving to
            // this property.
            get
            {
                object obj = ResourceManager.GetObject("Properties", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Rounded
        {
            get
            {
                object obj = ResourceManager.GetObject("Rounded", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ToBottom
        {
            get
            {
                object obj = ResourceManager.GetObject("ToBottom", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ToBound
        {
            get
            {
                object obj = ResourceManager.GetObject("ToBound", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ToRight
        {
            get
            {
                object obj = ResourceManager.GetObject("ToRight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Usial
        {
            get
            {
                // The key "Usial" is spelled as it stands in the resources, and the property name
                // must match it for the lookup to succeed.
                object obj = ResourceManager.GetObject("Usial", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
