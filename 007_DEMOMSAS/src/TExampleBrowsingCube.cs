/*
 * Runs a demo that lets the user pick an OLAP connection and cube, then browse it and run their
 * own MDX queries. Init stores the cube's current connection string and cube name before showing
 * the connection dialog. Close puts those stored values back, so the demo's cube choice does not
 * outlast it. SetButton adds a toolbar button whose click handler keeps the last query text in
 * savedMDX between clicks.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.MSAS;
using SydeMex.CommonChart;
using SydeMex.WinForms.GridChart;
using SydeMex.WinForms.MSAS.Design;



namespace DEMO.MSAS
{
    public class TExampleBrowsingCube<T> : TExample<T> where T : TOLAPControlGeneral
    {
        /// <summary>
        /// Hold the connection that was active before Init; Close writes them back to the cube.
        /// </summary>
        private string LastConnectionString, LastCubeName;
        /// <summary>
        /// Stays empty until the first button click, which fills it with a default query.
        /// </summary>
        private string savedMDX = "";

        public TExampleBrowsingCube(TfmMain AGrid) : base(AGrid) { }

        public override string DisplayName
        {
            get { return "Browsing your OLAP cube"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\descrBrowsingCube.htm"; }
        }

        public override string FileDescription
        {
            get { return @"BrowsingCube.htm"; }
        }

        /// <summary>
        /// The base close runs first; then the cube is switched off, given back the stored
        /// connection and cube name, and switched on again.
        /// </summary>
        override public void Close()
        {
            base.Close();
            TMDCube cube = (TMDCube)Grid.Cube;

            cube.Active = false;
            cube.ConnectionString = LastConnectionString;
            cube.CubeName = LastCubeName;
            cube.Active = true;
        }
        
        override public void Init()
        {
            string s, ccube;

            TMDCube cube = (TMDCube)Grid.Cube;
            LastConnectionString = cube.ConnectionString;
            LastCubeName = cube.CubeName;
            s = cube.ConnectionString;
            ccube = cube.CubeName;

            // If the dialog is cancelled, the cube keeps its connection and base.Init is skipped.
            if (!MDConnectionEditor.Show(ref s, ref ccube)) return;

            // With an empty cube name the cube is left untouched and base.Init does not run.
            if (ccube != "")
            {
                cube.Active = false;
                cube.ConnectionString = s;
                cube.CubeName = ccube;
                cube.Active = true;

                base.Init();
            }

        }

        /// <summary>
        /// Replaces the main form's helper button with one that opens the MDX editor.
        /// </summary>
        override public void SetButton()
        {
            BtnHelper = new ToolStripButton();
            BtnHelper.Text = "Execute MDX query";
            BtnHelper.Visible = true;
            BtnHelper.Enabled = true;
            BtnHelper.Click += new EventHandler(ExecMDX);
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        private void ExecMDX(object sender, EventArgs e)
        {
            fmInputMDX fm;

            // The default query shows the first measure across columns, such as SELECT
            // {[Measures].[X]} ON COLUMNS FROM [Y]. It needs at least one measure.
            if (savedMDX == "")
                savedMDX = "SELECT {" + ((TMDCube)Grid.Cube).ActiveCube.Measures[0].UniqueName + "} ON COLUMNS FROM [" + ((TMDCube)Grid.Cube).CubeName + "]";

            fm = new fmInputMDX();
            fm.MDX = savedMDX;
            // savedMDX changes only on OK, so a cancelled edit keeps the earlier text.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                savedMDX = fm.MDX;
                ((TMDCube)Grid.Cube).ShowMDXQuery(Grid, savedMDX);
            }
        }
    }
}
