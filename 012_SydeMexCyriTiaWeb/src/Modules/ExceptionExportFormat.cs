/*
 * An Exception subclass that only passes its message to the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Modules
{
    internal class ExceptionExportFormat : Exception
    {
        public ExceptionExportFormat(string m)
            : base(m)
        {
        }
    }
}
