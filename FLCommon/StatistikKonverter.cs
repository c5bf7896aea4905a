using System;
using System.Collections.Generic;
using FragenLernsoftware.Auswahldefinition;

namespace Fragenlernsoftware.Common
{
    /// <summary>
    /// Wandelt ein Statistik-Array in ein Dictionary je Kenntnisstand.
    /// </summary>
    public static class StatistikKonverter
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Liefert für jeden Kenntnisstand die Anzahl der Fragen aus statistik.
        /// </summary>
        public static Dictionary<eKenntnisstand, int> Convert(int[] statistik)
        {
            var result = new Dictionary<eKenntnisstand, int>();
            foreach (eKenntnisstand stand in Enum.GetValues(typeof(eKenntnisstand)))
            {
                result[stand] = statistik[(int)stand];
            }
            return result;
        }
    }
}
