namespace DEMO.MSAS
{
  partial class TfmMain : DEMO.TfmMain
  {
    /// <summary>
    /// The graph cube object
    /// </summary>
    private SydeMex.WinForms.MSAS.TMDCube tmdCube1;
    private string __ConnectionString;
    private string _LastConnectionString;
    private string _ConnectionString;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfmMain));
      this.tmdCube1 = new SydeMex.WinForms.MSAS.TMDCube();
      ((System.ComponentModel.ISupportInitialize)(this.tmdCube1)).BeginInit();
      this.SuspendLayout();
      //
      // IL2
      //
      this.IL2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL2.ImageStream")));
      this.IL2.Images.SetKeyName(0, "");
      this.IL2.Images.SetKeyName(1, "");
      this.IL2.Images.SetKeyName(2, "");
      this.IL2.Images.SetKeyName(3, "");
      this.IL2.Images.SetKeyName(4, "");
      this.IL2.Images.SetKeyName(5, "");
      this.IL2.Images.SetKeyName(6, "");
      this.IL2.Images.SetKeyName(7, "");
      this.IL2.Images.SetKeyName(8, "");
      this.IL2.Images.SetKeyName(9, "");
      this.IL2.Images.SetKeyName(10, "");
      this.IL2.Images.SetKeyName(11, "");
      this.IL2.Images.SetKeyName(12, "");
      this.IL2.Images.SetKeyName(13, "");
      this.IL2.Images.SetKeyName(14, "");
      this.IL2.Images.SetKeyName(15, "");
      this.IL2.Images.SetKeyName(16, "");
      this.IL2.Images.SetKeyName(17, "");
      this.IL2.Images.SetKeyName(18, "");
      this.IL2.Images.SetKeyName(19, "");
      this.IL2.Images.SetKeyName(20, "");
      this.IL2.Images.SetKeyName(21, "");
      this.IL2.Images.SetKeyName(22, "");
      this.IL2.Images.SetKeyName(23, "");
      this.IL2.Images.SetKeyName(24, "");
      this.IL2.Images.SetKeyName(25, "");
      this.IL2.Images.SetKeyName(26, "");
      this.IL2.Images.SetKeyName(27, "");
      this.IL2.Images.SetKeyName(28, "");
      this.IL2.Images.SetKeyName(29, "");
      //
      // TfmMain
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(881, 576);
      this.Name = "TfmMain";
      ((System.ComponentModel.ISupportInitialize)(this.tmdCube1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
