/*
 * Sets up the Shapes chart example, with Sales Count on rows against Warehouse Sales on columns,
 * Time as detail, Product as colour with a bright palette, and Store as marker shape.
 */
using System.Drawing;


using SydeMex.WinForms;
using SydeMex.WinForms.GridChart;

using SydeMex.Common;
using SydeMex.CommonChart;
namespace DEMO.MSAS
{
    internal class TExampleShapes : TExample<TOLAPChart>
    {
        public TExampleShapes(TfmMain AGrid) : base(AGrid) { }

           public override string DisplayName  { get { return "Shapes"; } }        
           public override string FileShortDescription {   get {  return @"html\descrShapes.htm";  }}
           public override string FileDescription { get {    return @"html\Shapes.htm";  }  } 
        
            
           public override void Init()
            {
                base.Init();
                // Every pivot below sits between BeginUpdate and EndUpdate, so new layout steps
                // belong before the EndUpdate call.
                Grid.BeginUpdate();

                TMeasure meas = Grid.Measures.Find("[Measures].[Sales Count]");
                Grid.Pivoting(meas, TLayoutArea.laRow, null);

                meas = Grid.Measures.Find("[Measures].[Warehouse Sales]");
                Grid.Pivoting(meas, TLayoutArea.laColumn, null);

                THierarchy hier = Grid.Dimensions.FindHierarchy("[Time]");
                Grid.PivotingFirst(hier, TLayoutArea.laDetails);
                // Time goes first in the details area, with detail depth set to Levels[1], the
                // second entry in its level list.
                hier.DetailsHierarchyTo(hier.Levels[1]);
                
                hier = Grid.Dimensions.FindHierarchy("[Product]");
                Grid.PivotingFirst(hier, TLayoutArea.laColor);

                Grid.OLAPChartSettings.Chart.PaletteType = TPaletteKind.bright;
            
                hier = Grid.Dimensions.FindHierarchy("[Store]");
                Grid.PivotingFirst(hier, TLayoutArea.laShape);
                // Store uses the same Levels[1] depth as Time.
                hier.DetailsHierarchyTo(hier.Levels[1]);

                Grid.EndUpdate();                
            }


    }
}
