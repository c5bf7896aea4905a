using System;
using System.Windows;

namespace Fragenlernsoftware.Statistic.Windows
{
    /// <summary>
    /// Rückgabewerte dienen zum Steuern des nächsten Schrittes beim Lernen oder Abfragen
    /// </summary>
    [Flags]
    public enum eAuswertungDialogResult
    {
        Undefiniert = 0,
        Unbekannt = 0x0001,
        Falsch = 0x0002,
        GehtSo = 0x0004,
        Gut = 0x0008,
        /// <summary>
        /// Union of the four knowledge flags: 1|2|4|8 = 0x000F.
        /// </summary>
        AlleFragen = 0x000F,
        AktionLernen = 0x0400,
        /// <summary>
        /// The action flags sit above the knowledge bits, so they can be combined with them.
        /// </summary>
        AktionAbfragen = 0x0800,
        Abbrechen = 0x0000,
    }
}
