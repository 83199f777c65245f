namespace SydeMex.WinForms
{
    using SydeMex.Common;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Base class for all OLAP controls with toolbar.
    /// </summary>
    /// <typeparam name="T1">OLAP appearance settings.</typeparam>
    /// <typeparam name="T2">OLAP grid settings.</typeparam>
    /// <typeparam name="T3">OLAP control settings.</typeparam>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class TOLAPControlGeneral<T1, T2, T3> : TOLAPControlGeneral
        where T1 : TOLAPPivotAppearance, new()
        where T2 : TOLAPGridBaseSettings, new()
        where T3 : TOLAPControlSettings, new()
    {
        #region Private Fields
        private T1 FOLAPPivotAppearance;
        private T2 FOLAPGridSettings;
        private T3 FOLAPControlSettings;
        #endregion Private Fields

        /// <summary>
        /// Disposes all managed and native resources.
        /// </summary>
        /// <param name="dispose">A value indicating controlss if resources should be disposed.</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "SydeMex.WinForms.TOLAPControl`3.Dispose")]
        internal override void Close(bool dispose)
        {
            // The base class closes first. The settings are released afterwards.
            base.Close(dispose);
            // Unhooking OnChanged stops this settings object from calling RefreshToolboxes on a
            // control that is being closed.
            if (FOLAPControlSettings != null)
            {
                FOLAPControlSettings.OnChanged -= FOLAPControlSettings_Changed;
                FOLAPControlSettings.Dispose();
            }

            if (FOLAPGridSettings != null)
                FOLAPGridSettings.Dispose();
            if (FOLAPPivotAppearance != null)
                FOLAPPivotAppearance.Dispose();

            // Once cleared, the appearance and control settings getters build fresh skin defaults
            // on their next read. The grid settings getter does so only while IsDisposed2 is
            // false.
            FOLAPControlSettings = null;
            FOLAPGridSettings = null;
            FOLAPPivotAppearance = null;
        }

        #region Settings properties

        /// <summary>
        /// Gets or sets the settings for the control appearance.
        /// </summary>
        /// <remarks><note type="caution">Modifying of the OLAPPivotAppearance properties (such as Visible, HotTrackingCellBackColor, SortClosedImageName) after initializing the control will have absolutely no effect because this changes are too late.</note>
        /// <note type="note">To change layout of pivot view use <see cref="TPivotLayoutCore">PivotLayoutCore</see> class.</note>
        /// <note type="see">Further information on pivot table and interaction with the user is contained in documentation.</note>
        /// </remarks>        
        [Category("Appearance")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public T1 OLAPPivotAppearance
        {
            get
            {
                // Built on first read, so a designer that never sets this property still gets the
                // skin defaults.
                if (FOLAPPivotAppearance == null)
                {
                    FOLAPPivotAppearance = CreateT1Instance();
                }

                return FOLAPPivotAppearance;
            }
            set
            {
                // No events are wired here. A null value makes the next read rebuild defaults.
                FOLAPPivotAppearance = value;
            }
        }

        /// <summary>
        /// Derived controls can override this to supply an appearance that is filled in some other
        /// way.
        /// </summary>
        internal virtual T1 CreateT1Instance()
        {
            T1 result = new T1();
            TSkinFactoryBase skin = InstanceFabrica.GetSkinFactory();
            result.Assign(skin.DefaultSettings.Properties[TSettingElement.Pivot], true);
            return result;
        }

        internal virtual T2 CreateOLAPGridSettings()
        {
            return new T2();
        }

        /// <summary>
        /// Gets or sets the settings for the control grid.
        /// </summary>
        /// <remarks><note type="caution">Modifying of the OLAPGridSettings properties (such as VisibleColumnHeads, SelectableCells, HighlightingTextColor) after initializing of the control will cause a redrawing of pivot table.</note>
        /// <note type="see">Further information on pivot table and interaction with the user is contained in documentation.</note>
        /// </remarks>
        [Category("Appearance")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("The property that defines the display parameters of the InternalGrid object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public T2 OLAPGridSettings
        {
            get
            {
                // Once IsDisposed2 is set, a cleared field stays null instead of being rebuilt.
                if (FOLAPGridSettings == null && !IsDisposed2)
                {
                    FOLAPGridSettings = CreateOLAPGridSettings();
                    TSkinFactoryBase skin = InstanceFabrica.GetSkinFactory();
                    FOLAPGridSettings.Assign(skin.DefaultSettings.Properties[TSettingElement.Grid], true);
                    // Init binds the settings to this control. The setter undoes this with
                    // Init(null).
                    FOLAPGridSettings.Init(this);
                    // Removing before adding keeps exactly one subscription, however often this
                    // runs.
                    FOLAPGridSettings.OnScrollFullGridChanged -= FOLAPGridSettings_OnScrollFullGridChanged;
                    FOLAPGridSettings.OnScrollFullGridChanged += FOLAPGridSettings_OnScrollFullGridChanged;
                }

                return FOLAPGridSettings;
            }
            set
            {
                // The outgoing instance is detached first so it no longer raises scrolling events
                // into this control.
                if (FOLAPGridSettings != null)
                {
                    FOLAPGridSettings.OnScrollFullGridChanged -= FOLAPGridSettings_OnScrollFullGridChanged;
                    FOLAPGridSettings.Init(null);
                }

                // This setter has no same-instance check. Reassigning the current object runs
                // Init(null) and then Init(this), still with a single subscription.
                FOLAPGridSettings = value;
                if (value != null)
                {
                    FOLAPGridSettings.Init(this);
                    FOLAPGridSettings.OnScrollFullGridChanged -= FOLAPGridSettings_OnScrollFullGridChanged;
                    FOLAPGridSettings.OnScrollFullGridChanged += FOLAPGridSettings_OnScrollFullGridChanged;
                }
            }
        }

        private void FOLAPGridSettings_OnScrollFullGridChanged(object sender, EventArgs e)
        {
            // Scrolling changes in the grid settings are passed on to the control.
            ChangedScrollFullGrid(e);
        }

        /// <summary>
        /// Gets or sets the settings for the control.
        /// </summary>
        /// <remarks><note type="caution">Modifying of the OLAPControlSettings properties (such as ToolbarButonType, Locked, FilterButtonVisible) after initializing of the control will cause a redrawing of toolbar.</note>
        /// <note type="see">Further information on pivot table and interaction with the user is contained in documentation.</note></remarks>
        [Category("Appearance")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public T3 OLAPControlSettings
        {
            get
            {
                // Same lazy default as the other settings, plus a subscription so later changes
                // redraw the toolbar.
                if (FOLAPControlSettings == null)
                {
                    FOLAPControlSettings = new T3();
                    TSkinFactoryBase skin = InstanceFabrica.GetSkinFactory();
                    FOLAPControlSettings.Assign(skin.DefaultSettings.Properties[TSettingElement.Control], true);
                    FOLAPControlSettings.OnChanged += FOLAPControlSettings_Changed;
                }

                return FOLAPControlSettings;
            }

            set
            {
                // Assigning the current instance is a no-op, so nothing is unsubscribed or
                // resubscribed.
                if (FOLAPControlSettings == value)
                    return;

                if (FOLAPControlSettings != null)
                    FOLAPControlSettings.OnChanged -= FOLAPControlSettings_Changed;

                // Null is allowed. The next read then creates and subscribes a new default
                // instance.
                FOLAPControlSettings = value;
                if (FOLAPControlSettings != null)
                    FOLAPControlSettings.OnChanged += FOLAPControlSettings_Changed;
            }
        }

        private void FOLAPControlSettings_Changed(object sender, EventArgs e)
        {
            RefreshToolboxes();
        }

        [SuppressMessage("Microsoft.Usage", "RS2103")]
        internal override TOLAPControlSettings OLAPControlSettingsGeneral
        {
            [DebuggerStepThrough]
            get
            {
                return OLAPControlSettings;
            }
            set
            {
                // A null value passes the cast. A settings object of another derived type throws
                // InvalidCastException.
                OLAPControlSettings = (T3)value;
            }
        }

        #endregion Settings properties

        internal override void ForEach(TActionSettings Action)
        {
            // Reading the properties forces lazy creation, so Action receives populated settings
            // rather than null fields.
            base.ForEach(Action);
            Action(OLAPPivotAppearance);
            Action(OLAPGridSettings);
            Action(OLAPControlSettings);
        }

        internal TOLAPControlGeneral(bool AIsDockGridMode) : base(AIsDockGridMode)
        {
        }

        /// <summary>
        /// Initializes a control in designer environment.
        /// </summary>
        protected TOLAPControlGeneral() : this(true)
        { }

        internal override void EndInitInner(EventArgs e)
        {
            // Every settings object then raises Changed once initialization is complete. Any
            // settings not assigned during initialization are created from skin defaults at this
            // point.
            base.EndInitInner(e);
            OLAPPivotAppearance.Changed(e);
            OLAPGridSettings.Changed(e);
            OLAPControlSettings.Changed(e);
        }

        /// <inheritdoc />
        public override event ShowToolboxButtonEventHandler ShowToolboxButton
        {
            add
            {
                base.ShowToolboxButton += value;
                // The allowed buttons are rechecked after every add and every remove, so they
                // follow the current handler list.
                CheckAllowedButtons();
            }

            remove
            {
                base.ShowToolboxButton -= value;
                CheckAllowedButtons();
            }
        }

        internal override int CutLength
        {
            get
            {
                // Reading or writing this creates the grid settings if they do not exist yet.
                return OLAPGridSettings.MaxTextLength;
            }
            set
            {
                OLAPGridSettings.MaxTextLength = value;
            }
        }
    }
}
