using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SydeMex.WinForms.Design
{
    /// <summary>
    /// Designer editor of the grid settings (cells, lines, colours; OLAPPanelEditor uses it for the pivot panels): a modal property grid over the value, whose changes it makes in
    /// place.
    /// </summary>
    internal class GridSettingsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return context != null ? UITypeEditorEditStyle.Modal : base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null || value == null)
                return value;
            using (Form form = new Form { Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : value.GetType().Name, Size = new Size(400, 500), ShowInTaskbar = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = value });
                edSvc.ShowDialog(form);
            }
            return value;
        }
    }
}
