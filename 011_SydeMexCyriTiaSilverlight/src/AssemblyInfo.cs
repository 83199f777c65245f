using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

[assembly: AssemblyTitle("CyriTia.Silverlight")]
[assembly: ComVisible(false)]
