/*
 * Handler signature taking the raising object and its TAggregateArgs instance.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TAggregateEvent(Object Sender, TAggregateArgs Args);
}
