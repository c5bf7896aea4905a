using FragenLernsoftware.Benutzer;
using Fragenlernsoftware.Common.Auswertung;
using System;
using System.Collections.Generic;

namespace Fragenlernsoftware.Statistic.Manager
{
    /// <summary>
    /// Process-wide single instance holding the history of evaluations for the current user.
    /// </summary>
    public class AuswertungsstandManager
    {
        private static AuswertungsstandManager instance = new AuswertungsstandManager();

        public static AuswertungsstandManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Privater Konstruktor.
        /// </summary>
        AuswertungsstandManager()
        {
        }

        /// <summary>
        /// Wenn noch nicht vorhanden, wird die SortedList neu angelegt.
        /// </summary>
        public SortedDictionary<DateTime, AuswertungsStand> GetListe()
        {
            // Add, Remove and Clear change the dictionary returned here and never store it back.
            // They take effect only through this returned instance.
            return Benutzerverwaltung.Instance.Benutzerdaten.GetDaten<SortedDictionary<DateTime, AuswertungsStand>>(
                                                           "Statistik_AuswertungsstandListe",
                                                            new SortedDictionary<DateTime, AuswertungsStand>());
        }

        /// <summary>
        /// Fügt einen neuen Datensatz der Liste hinzu
        /// </summary>
        public void Add(AuswertungsStand stand)
        {
            var sortedList = GetListe();
            // Keyed by start time, so a second evaluation with the same Start replaces the first
            // one instead of throwing. Entries stay in ascending time order.
            if (sortedList.ContainsKey(stand.Start))
            {
                sortedList.Remove(stand.Start);
            }

            sortedList.Add(stand.Start, stand);
        }

        /// <summary>
        /// Entfernt einen Datensatz aud der Liste
        /// </summary>
        public void Remove(DateTime startZeit)
        {
            var sortedList = GetListe();
            // A start time that is not in the list is ignored.
            if (sortedList.ContainsKey(startZeit))
            {
                sortedList.Remove(startZeit);
            }
        }

        /// <summary>
        /// Löscht alle Datensätze
        /// </summary>
        public void Clear()
        {
            GetListe().Clear();
        }
    }
}
