/*
 * Handler signature taking the raising object and its TAfterReadFactTableArgs instance.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TAfterReadFactTableEvent(Object Sender, TAfterReadFactTableArgs Args);
}
