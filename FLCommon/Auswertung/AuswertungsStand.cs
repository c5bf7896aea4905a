using System;

namespace Fragenlernsoftware.Common.Auswertung
{
    /// <summary>
    /// Stand einer Lern- oder Abfragesitzung.
    /// </summary>
    public class AuswertungsStand
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Beginn der Sitzung; Schlüssel der Historie.
        /// </summary>
        public DateTime Start { get; set; }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Anzahl der Fragen je Kenntnisstand, Index ist eKenntnisstand.
        /// </summary>
        public int[] StatistikAktuell { get; set; }
    }
}
