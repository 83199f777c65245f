#pragma warning disable 1591

namespace SydeMex.CyriTia.Web.Forms {
    
    
    /// <summary>
    /// rsContentGrid
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class rsContentGrid : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 9 "..\..\..\..\Web\Forms\Controls\rsContentGrid.xaml"
        internal System.Windows.Controls.Grid contentGrid;
        
        #line default
        #line hidden

        private string[] measureTitles = new string[] { "Year", "Categories" };
        private string[] rowsMeasureContentTitles = new string[] { "Dairy Products", "Grains/Cereals", "Produce", "Seafood", "Condiments", "Confections", "Beverages", "Meat/Poultry" };
        private string[] colsMeasureContentTitles = new string[] { "1996", "1997", "1998" };
        internal rsTotalDataCell totalCell = new rsTotalDataCell();
        
        private bool _contentLoaded;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public rsContentGrid() {
            this.InitializeComponent();
            this.CreateGrid();
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        void CreateGrid()
        {
            int yours = 10;
            int mine = 5;

            int i;
            for (i = 0; i < mine; i++)
            {
                contentGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            }

            int j;
            for (j = 0; j < yours; j++)
            {
                contentGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            }

            for (i = 1; i < (mine - 1); i++)
            {
                rsMemberCell memberCell = new rsMemberCell(colsMeasureContentTitles[i - 1]);
                System.Windows.Controls.Grid.SetColumn(memberCell, i);
                System.Windows.Controls.Grid.SetRow(memberCell, 0);
                System.Windows.Controls.Grid.SetRowSpan(memberCell, 2);
                contentGrid.Children.Add(memberCell);
            }

            for (j = 0; j < 2; j++)
            {
                rsLevelCell levelCell = new rsLevelCell(measureTitles[j]);
                System.Windows.Controls.Grid.SetColumn(levelCell, 0);
                System.Windows.Controls.Grid.SetRow(levelCell, j);
                contentGrid.Children.Add(levelCell);
            }

            for (j = 2; j < (yours - 1); j++)
            {
                rsMemberCell memberCell = new rsMemberCell(rowsMeasureContentTitles[j - 2]);
                System.Windows.Controls.Grid.SetColumn(memberCell, 0);
                System.Windows.Controls.Grid.SetRow(memberCell, j);
                contentGrid.Children.Add(memberCell);
            }

            rsTotalMemberCell totalMemberCell = new rsTotalMemberCell("Total");

            System.Windows.Controls.Grid.SetColumn(totalMemberCell, 0);
            System.Windows.Controls.Grid.SetRow(totalMemberCell, yours - 1);
            contentGrid.Children.Add(totalMemberCell);

            totalMemberCell = new rsTotalMemberCell("Total");
            System.Windows.Controls.Grid.SetColumn(totalMemberCell, mine - 1);
            System.Windows.Controls.Grid.SetRow(totalMemberCell, 0);
            System.Windows.Controls.Grid.SetRowSpan(totalMemberCell, 2);
            contentGrid.Children.Add(totalMemberCell);

            double totalTable = 0.0;
            double[] totalCols = new double[3] { 0, 0, 0 };

            for (j = 2; j < yours; j++)
            {
                double totalRow = 0.0;

                for (i = 1; i < mine; i++)
                {
                    if ((i == (mine - 1)) || (j == (yours - 1)))
                    {
                        totalCell = new rsTotalDataCell(totalRow);
                        System.Windows.Controls.Grid.SetColumn(totalCell, i);
                        System.Windows.Controls.Grid.SetRow(totalCell, j);
                        contentGrid.Children.Add(totalCell);
                    }
                    else
                    {
                        rsDataCell dataCell = new rsDataCell();

                        System.Windows.Controls.Grid.SetRow(dataCell, j);
                        System.Windows.Controls.Grid.SetColumn(dataCell, i);
                        contentGrid.Children.Add(dataCell);

                        System.Threading.Thread.Sleep(1);

                        totalRow += dataCell.Value;
                        totalCols[i - 1] += dataCell.Value;
                    }
                }

                totalTable += totalRow;
            }

            for (i = 1; i < (mine - 1); i++)
            {
                totalCell = new rsTotalDataCell(totalCols[i - 1]);
                System.Windows.Controls.Grid.SetRow(totalCell, yours - 1);
                System.Windows.Controls.Grid.SetColumn(totalCell, i);
                contentGrid.Children.Add(totalCell);
            }

            totalCell = new rsTotalDataCell(totalTable);
            System.Windows.Controls.Grid.SetRow(totalCell, yours - 1);
            System.Windows.Controls.Grid.SetColumn(totalCell, mine - 1);
            contentGrid.Children.Add(totalCell);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/SydeMex.CyriTia.Web.Grid;component/forms/controls/rscontentgrid.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Web\Forms\Controls\rsContentGrid.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            if (connectionId == 1)
            {
                this.contentGrid = ((System.Windows.Controls.Grid)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
