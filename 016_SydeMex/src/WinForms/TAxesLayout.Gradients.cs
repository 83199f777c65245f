using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The colour scales of the WinForms controls' layout: the gradients that colour cells by a
    /// measure's values (the built-in ones, then those the user adds) and the one chosen for the
    /// cells' background.
    /// </summary>
    public partial class TAxesLayout
    {
        partial void ColorBackAxisItemChanged()
        {
            SydeMex.WinForms.Analysis.TOLAPAnalysis analysis = fGrid as SydeMex.WinForms.Analysis.TOLAPAnalysis;
            if (analysis != null)
                analysis.VM_AxisLayout.ColorBackAxisItem = fColorAxisItem == null ? null : new VM_Descriptionable(fColorAxisItem, TLayoutArea.laColor);
        }

        private List<VM_ColorGradient> fDefaultColorList;
        private List<VM_ColorGradient> fColorList;

        /// <summary>The built-in gradients: green-yellow-red, blue-red and white-green.</summary>
        internal List<VM_ColorGradient> DefaultColorList
        {
            get
            {
                return fDefaultColorList ?? (fDefaultColorList = new List<VM_ColorGradient>
                {
                    new VM_ColorGradient(new TGradientColor("GreenYellowRed", Color.FromArgb(99, 190, 123), Color.FromArgb(255, 235, 132), Color.FromArgb(248, 105, 107))),
                    new VM_ColorGradient(new TGradientColor("BlueRed", Color.FromArgb(0, 0, 192), Color.FromArgb(192, 0, 0))),
                    new VM_ColorGradient(new TGradientColor("WhiteGreen", Color.White, Color.FromArgb(99, 190, 123)))
                });
            }
        }

        /// <summary>The gradients to choose from: the built-in ones first.</summary>
        internal List<VM_ColorGradient> ColorList
        {
            get { return fColorList ?? (fColorList = DefaultColorList.ToList()); }
        }

        /// <summary>The gradient that colours the cells' background by the colour axis' measure.</summary>
        internal VM_ColorGradient SelectedColorBack { get; set; }
    }
}
