/*
 * Handler signature taking the raising object and its TBeforeReadFactTableArgs instance.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TBeforeReadFactTableEvent(Object Sender, TBeforeReadFactTableArgs Args);
}
