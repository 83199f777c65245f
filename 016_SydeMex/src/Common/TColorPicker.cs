/*
 * Borderless form that hosts a TPickerComponent filling its client area. ShowDialog(Color) gives
 * the picker the color as both its selected and its start color. It places the form at the mouse
 * pointer, kept inside the primary screen, and shows it modally. It then returns the picker's own
 * _DialogResult. The picker ends the dialog by raising OnCloseNeed, which closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SydeMex.Common
{
    internal class TColorPicker : Form   
    {
        private TPickerComponent F_TPickerComponent;
        private DialogResult F_DialogResult;
        internal TPickerComponent Picker { get { return F_TPickerComponent; } }

        public TColorPicker()
        {
            F_TPickerComponent = new TPickerComponent();
            F_TPickerComponent.Dock = DockStyle.Fill;
            // Sets the picker's current size as its minimum, so the form's GrowAndShrink
            // auto-sizing cannot make it smaller than that.
            F_TPickerComponent.MinimumSize = F_TPickerComponent.Size;
            F_TPickerComponent.OnCloseNeed += new EventHandler(F_TPickerComponent_OnCloseNeed);

            this.FormBorderStyle = FormBorderStyle.None;

            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "TColorPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // Manual placement is needed so the Location set in ShowDialog(Color) is used.
            this.StartPosition = FormStartPosition.Manual;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(161, 198);

            this.Controls.Add(F_TPickerComponent);
            this.Disposed += new EventHandler(TColorPicker_Disposed);
        }

        void TColorPicker_Disposed(object sender, EventArgs e)
        {
            if (F_TPickerComponent != null)
            {
                // Detaches the close handler when the form is disposed.
                F_TPickerComponent.OnCloseNeed -= new EventHandler(F_TPickerComponent_OnCloseNeed); 
            }
        }

        void F_TPickerComponent_OnCloseNeed(object sender, EventArgs e)
        {
            Close();
        }

        public DialogResult ShowDialog(Color AColor)
        {
            F_DialogResult = DialogResult.Cancel;
            F_TPickerComponent._SelectColor = AColor;
            F_TPickerComponent._StartColor = AColor;

            //Show in screen coordinates.
            Point p_Point = MousePosition;
            Size p_Size = Screen.PrimaryScreen.Bounds.Size;
            // Example: screen width 1920, form width 161, mouse X 1850 gives X = 1759, so the
            // right edge meets the screen edge; the Y case also moves the form 32 pixels higher.
            if (p_Point.X + this.Width > p_Size.Width) p_Point.X = p_Size.Width - this.Width;
            if (p_Point.Y + this.Height > p_Size.Height) p_Point.Y = p_Size.Height - this.Height - 32;

            Location = p_Point;

            // Blocks until the picker raises OnCloseNeed and the handler closes the form.
            ShowDialog();

            return F_TPickerComponent._DialogResult;
        }
    }
}
