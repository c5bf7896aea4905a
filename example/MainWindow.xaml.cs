/*
 * Fills the shared in-memory data that the statistics views read, and opens them from two button
 * handlers. The constructor adds two sessions to the session history and writes counts for topics
 * 1 and 2 under the key that ThemenStatistikManager reads. It does this before statisticThema is
 * given its topic container. Each handler opens a dialog and then shows the returned result,
 * selection and mode in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Fragenlernsoftware.Common.Auswertung;
using Fragenlernsoftware.Common.Fragen;
using Fragenlernsoftware.FragenControls.Auswahl;
using Fragenlernsoftware.Statistic.Manager;
using Fragenlernsoftware.Statistic.Windows;
using FragenLernsoftware.Auswahldefinition;
using FragenLernsoftware.Benutzer;
using FragenLernsoftware.Datenbank;

namespace Fragenlernsoftware.Statistic.Example
{
    /// <summary>
    /// Übernimmt den Teil des Hostprogramms: Daten eintragen und jede Ansicht einmal öffnen.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both handlers use this session: the first passes it by reference, so the dialog can
        /// replace it, and the second rates its counts {1,2,3,4} with GetKenntnisstand, which gives
        /// Falsch because two answers are wrong.
        /// </summary>
        private AuswertungsStand m_stand = new AuswertungsStand { Start = DateTime.Now, StatistikAktuell = new[] { 1, 2, 3, 4 } };

        public MainWindow()
        {
            // Zwei Sitzungen in der Historie und die Statistik zweier Themen.
            AuswertungsstandManager.Instance.Add(new AuswertungsStand { Start = DateTime.Now.AddDays(-1), StatistikAktuell = new[] { 0, 0, 1, 5 } });
            AuswertungsstandManager.Instance.Add(m_stand);
            // When the key is missing, GetDaten stores the new empty dictionary under it, so the
            // entries added below end up in the user data that GetThemaKenntnisstand looks up.
            var themen = Benutzerverwaltung.Instance.Benutzerdaten.GetDaten<Dictionary<int, int[]>>(
                                                           "Statistik_ThemenStatistik",
                                                            new Dictionary<int, int[]>());
            // Topic 1 has wrong answers and rates Falsch; topic 2 has three GehtSo and three Gut
            // and rates GehtSo.
            themen[1] = new[] { 1, 2, 0, 1 };
            themen[2] = new[] { 0, 0, 3, 3 };

            InitializeComponent();

            // The ids 1 and 2 match the topic keys written into the user data above.
            var container = new ThemaContainerModel();
            container.Themen.Add(new ThemaViewModel { Id = 1, Title = "Thema 1", Description = "Erstes Thema" });
            container.Themen.Add(new ThemaViewModel { Id = 2, Title = "Thema 2", Description = "Zweites Thema" });
            statisticThema.SetData(container);
        }

        private void ButtonAuswertung_Click(object sender, RoutedEventArgs e)
        {
            eKenntnisstandAuswahl auswahl;
            eFragenControlMode aktion;
            var ergebnis = WindowAuswertung.ShowDialog(this, ref m_stand, out auswahl, out aktion, "Abfrage beendet");
            MessageBox.Show(ergebnis + "\n" + auswahl + "\n" + aktion);
        }

        private void ButtonAuswertungEx_Click(object sender, RoutedEventArgs e)
        {
            var teilpruefungen = new List<TeilpruefungStatistik>();
            // For each topic, the array comes from the user data, or is four zeros if the topic is
            // missing, and the summarised level's name also serves as the Wertungstext.
            foreach (int nr in new[] { 1, 2 })
            {
                int[] statistik;
                eKenntnisstand stand = ThemenStatistikManager.GetThemaKenntnisstand(nr, out statistik);
                teilpruefungen.Add(new TeilpruefungStatistik { Nr = nr, Name = "Thema " + nr, Statistik = statistik, Kenntnisstand = stand, Wertungstext = stand.ToString() });
            }

            eKenntnisstandAuswahl auswahl;
            eFragenControlMode aktion;
            int[] themenNr;
            var ergebnis = WindowAuswertungEx.ShowDialog(this, m_stand, ThemenStatistikManager.GetKenntnisstand(m_stand.StatistikAktuell),
                                                         "Prüfung beendet", teilpruefungen, out auswahl, out aktion, out themenNr);
            MessageBox.Show(ergebnis + "\n" + auswahl + "\n" + aktion + "\nThemen: " + string.Join(", ", themenNr));
        }
    }
}
