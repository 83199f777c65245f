/*
 * Acts on whichever OLAP control it is pointed at: shows a connection dialog, and saves or loads
 * that control's layout as XML through the control's serializer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SydeMex.CyriTia.Silverlight.Controls;
using System.IO;

namespace SydeMex.Demo.Silverlight
{
    public partial class Toolbar : UserControl
    {
        public Toolbar()
        {
            InitializeComponent();
        }

        private void btnConnect_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OLAPControl.ShowConnectionDialog("", "", "");
        }

        OLAPControl _OLAPControl;
        public OLAPControl OLAPControl
        {
            get { return _OLAPControl; }
            // Settable only within this assembly; the connect button shows only for an MS Analysis
            // Services source, and a null value leaves its visibility as it was.
            internal set 
            { 
                _OLAPControl = value;
                if (_OLAPControl != null)
                    btConnect.Visibility = _OLAPControl.DataSourceType == DataSourceType.MS_Analysis_Services ? Visibility.Visible : Visibility.Collapsed ;
            }
        }

        private void btSaveLayout_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.DefaultExt="xml";
            sf.Filter = "Saved cube files|*.xml";
            // The file is picked first; the layout XML arrives later through the ReadXML callback,
            // which opens the chosen file and writes the XML there.
            if (sf.ShowDialog() == true)
                OLAPControl.Serializer.ReadXML((xml) =>
                {
                    using (Stream fs = sf.OpenFile())
                    {
                        StreamWriter sw = new StreamWriter(fs);
                        sw.Write(xml);
                        sw.Flush();
                        sw.Close();
                    }
                }
                );
        }

        private void btLoadLayout_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "Saved cube files|*.xml";
            if (of.ShowDialog() == true)
                if (of.File != null)
                {
                    // The whole file is read into one string and handed to WriteXML on the control
                    // the toolbar currently targets.
                    using (FileStream fs = of.File.OpenRead())
                    {
                        StreamReader sr = new StreamReader(fs);
                        string xml = sr.ReadToEnd();
                        OLAPControl.Serializer.WriteXML(xml);
                        sr.Close();
                    }
                }
        }
    }
}
