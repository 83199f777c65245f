/*
 * Handler signature taking the raising object and a TCalculateFieldArgs named e.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TCalculateFieldEvent(Object Sender, TCalculateFieldArgs e);
}
