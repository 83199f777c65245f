/*
 * Pairs a TSettingsSelect style with a settable under-the-mouse flag.
 */
using System.Xml.Serialization;
using SydeMex.Common;


namespace SydeMex.WinForms
{
    internal interface ISettingsSelect
    {
        TSettingsSelect SettingsSelect { get; set; }

        bool UnderMouse { get; set; }
    }
}
