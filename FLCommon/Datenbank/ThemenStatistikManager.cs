using System.Collections.Generic;
using System.Linq;
using FragenLernsoftware.Auswahldefinition;
using FragenLernsoftware.Benutzer;

namespace FragenLernsoftware.Datenbank
{
    /// <summary>
    /// Kenntnisstand der Themen aus den Daten des aktuellen Benutzers.
    /// </summary>
    public static class ThemenStatistikManager
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Liefert die Anzahl der Fragen je Kenntnisstand des Themas und den
        /// zusammengefassten Kenntnisstand. Ein Thema ohne Eintrag hat nur Nullen.
        /// </summary>
        public static eKenntnisstand GetThemaKenntnisstand(int themaId, out int[] statistik)
        {
            // Statistik je Thema-Id; der Host trägt sie ein.
            var themen = Benutzerverwaltung.Instance.Benutzerdaten.GetDaten<Dictionary<int, int[]>>(
                                                           "Statistik_ThemenStatistik",
                                                            new Dictionary<int, int[]>());
            if (!themen.TryGetValue(themaId, out statistik))
            {
                statistik = new int[4];     // eine Null je eKenntnisstand
            }
            return GetKenntnisstand(statistik);
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Zusammengefasster Kenntnisstand: ohne Fragen Unbekannt, mit einer falschen
        /// Frage Falsch, alle gut Gut, alle unbekannt Unbekannt, sonst GehtSo.
        /// </summary>
        public static eKenntnisstand GetKenntnisstand(int[] statistik)
        {
            int summe = statistik == null ? 0 : statistik.Sum();
            if (summe == 0)
            {
                return eKenntnisstand.Unbekannt;
            }
            if (statistik[(int)eKenntnisstand.Falsch] > 0)
            {
                return eKenntnisstand.Falsch;
            }
            if (statistik[(int)eKenntnisstand.Gut] == summe)
            {
                return eKenntnisstand.Gut;
            }
            if (statistik[(int)eKenntnisstand.Unbekannt] == summe)
            {
                return eKenntnisstand.Unbekannt;
            }
            return eKenntnisstand.GehtSo;
        }
    }
}
