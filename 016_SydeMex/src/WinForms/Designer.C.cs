namespace SydeMex.WinForms
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Provides data for the events raised for toolbox buttons.
    /// </summary>
    ///
    public class ShowToolboxButtonEventArgs
    {
        /// <summary>
        /// Set only by the constructor, so Item and ItemType stay fixed for the life of the event
        /// data.
        /// </summary>
        private ToolStripItem composite;
        private ToolboxButtons _itemType;

        /// <summary>
        /// Shows the toolbox button item.
        /// </summary>
        /// <value>The item.</value>
        public ToolStripItem Item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return composite;
            }
        }

        /// <summary>
        /// Shows the toolbox button type.
        /// </summary>
        /// <value>The type of the item.</value>
        public ToolboxButtons ItemType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _itemType;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ShowToolboxButtonEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="itemType">Type of the item.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ShowToolboxButtonEventArgs(ToolStripItem item, ToolboxButtons itemType)
        {
            // The constructor is internal, so only this library creates these objects; handlers
            // can read them but cannot build their own.
            _itemType = itemType;
            composite = item;
        }
    }


    /// <summary>
    /// Represents the method that handles clicking events of toolbox buttons.
    ///<br></br>
    /// The HANDLED property is used to determine if handle the default customizer of
    /// the toolbox
    /// </summary>
    ///
    public class ClickToolboxButtonEventArgs : ShowToolboxButtonEventArgs
    {
        /// <summary>
        /// Starts false, so default handling goes ahead unless a handler sets Handled to true.
        /// </summary>
        private bool _handled;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClickToolboxButtonEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="itemType">Type of the item.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClickToolboxButtonEventArgs(ToolStripItem item, ToolboxButtons itemType) : base(item, itemType)
        { }


        /// <summary>
        /// Sets the value determining whether or not to handle
        /// </summary>
        /// <value><c>true</c> if handled; otherwise, <c>false</c>.</value>
        public bool Handled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _handled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _handled = value;
            }
        }
    }

    /// <summary>
    /// Represents methods designated to referred some TOLAP control's setting.
    /// </summary>
    public class TOLAPToolboxSettings
    {
        /// <summary>
        /// Both folders start as an empty string rather than null; the setters store whatever they
        /// are given, null included, with no check that the folder exists.
        /// </summary>
        private string _defaultSaveLoadFolder = string.Empty;
        private string _defaultExportFolder = string.Empty;

        /// <summary>
        /// Gets or sets the default save/load folder.
        /// </summary>
        /// <value>The default save/load folder.</value>
        [DefaultValue("String.Empty")]
        [Description(" The default folder for the save & load dialogs of the toolbox.")]
        public string DefaultSaveLoadFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _defaultSaveLoadFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _defaultSaveLoadFolder = value; }
        }

        /// <summary>
        /// Gets or sets the default export folder.
        /// </summary>
        /// <value>The default export folder.</value>
        [DefaultValue("String.Empty")]
        [Description("The default folder for the export dialogs of the toolbox.")]
        public string DefaultExportFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _defaultExportFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _defaultExportFolder = value; }
        }
    }
}
