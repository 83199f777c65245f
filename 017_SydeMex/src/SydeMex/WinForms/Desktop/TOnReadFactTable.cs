/*
 * Handler signature named TOnReadFactTableEvent, taking sender and TOnReadFactTableArgs.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TOnReadFactTableEvent(Object Sender, TOnReadFactTableArgs Args);
}
