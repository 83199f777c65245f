/*
 * Panel settings built on TSettings whose line and text alignment start centred, and which a
 * PropertyGrid shows as an expandable object with the Image and ImagePosition entries hidden. The
 * hidden properties and XML writing only pass through to the base class, so the stored values and
 * the written XML stay those of TSettings.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

#endregion

namespace SydeMex.WinForms
{
    /// <summary>
    /// Assigning general tuning properties of all panels
    /// </summary>
    [Description("Assigning general tuning properties of all panels")]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	internal class TCustomPanelSettings : TSettings, IAssignable
    {
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public TCustomPanelSettings()
        {
            // Runs after the TSettings constructor, so these centred values replace whatever
            // alignment the base set.
            AlignLine = StringAlignment.Center;
            AlignText = StringAlignment.Center;
        }
        #endregion

        #region [Non-public members]
        #region Properties
        #region [NonBrowsable Attribute]
        /// <summary>
        /// Hidden from the property grid only; reads and writes still reach the base value
        /// unchanged.
        /// </summary>
        [Browsable(false)]
        public override Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }
        [Browsable(false)]
        public override TImagePosition ImagePosition
        {
            get
            {
                return base.ImagePosition;
            }
            set
            {
                base.ImagePosition = value;
            }
        }

        #endregion
        #endregion
        #region Methods
        /// <summary>
        /// Для сериализации
        /// </summary>
        /// <param name="writer"></param>
        protected override void WriteXml(XmlWriter writer)
        {
            // Adds nothing to the output, so the XML matches that of the base class.
            base.WriteXml(writer);
        }
        #endregion
        #endregion

    }
}
