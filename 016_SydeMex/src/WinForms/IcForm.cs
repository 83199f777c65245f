using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web.Design
#else
namespace SydeMex.WinForms
#endif
{
    public class IcForm : Form
    {
        [DllImport("Shell32", EntryPoint = "ExtractIconEx")]
        public static extern int ExtractIconEx(string sFile, int iIndex, out IntPtr piLargeVersion, out IntPtr piSmallVersion, int amountIcons);

        public IcForm()
            : base()
        {
            // A missing or unreadable icon must not stop the form from being built, so any failure
            // leaves the default icon.
            try { Icon = GetExecutableIcon(); }
            catch
            {
            }

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "IcForm";
        }

        public Icon GetExecutableIcon()
        {
            IntPtr large, small;
            // Only the first icon of the running executable is requested; the small handle is not
            // used.
            ExtractIconEx(Application.ExecutablePath, 0, out large, out small, 1);
            // A zero handle means no icon was extracted, and the caller gets null.
            if (large != IntPtr.Zero)
            {
                Icon result = Icon.FromHandle(large);

                return result;
            }

            return null;
        }
    }
}
