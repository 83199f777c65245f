/*
 * Handler signature taking the raising object and a TDefineIndexArgs named e.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TDefineIndexEvent(Object Sender, TDefineIndexArgs e);
}
