/*
 * Supplies the designer's attribute table, which attaches a feature attribute to OLAPControl so
 * the design tool runs OLAPControlInitializer whenever that control is created on a design
 * surface.
 */
namespace SydeMex.CyriTia.Silverlight.Controls.Design
{
    using Microsoft.Windows.Design.Features;
    using Microsoft.Windows.Design.Metadata;

    internal class Metadata : IProvideAttributeTable
    {
        public AttributeTable AttributeTable
        {
            get
            {
                AttributeTableBuilder attBuilder = new AttributeTableBuilder();

                attBuilder.AddCustomAttributes(typeof(OLAPControl),
                    new FeatureAttribute(typeof(OLAPControlInitializer)));

                return attBuilder.CreateTable();
            }
        }
    }
}
