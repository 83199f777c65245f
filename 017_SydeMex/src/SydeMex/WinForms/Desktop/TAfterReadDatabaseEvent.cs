/*
 * Handler signature taking the raising object and its TAfterReadDatabaseArgs instance.
 */
using System;

namespace SydeMex.WinForms.Desktop
{
    public delegate void TAfterReadDatabaseEvent(Object Sender, TAfterReadDatabaseArgs Args);
}
