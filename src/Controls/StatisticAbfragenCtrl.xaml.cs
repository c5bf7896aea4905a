using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

using System.Windows.Data;

using FragenLernsoftware.Auswahldefinition;
using Fragenlernsoftware.Statistic.Manager;
using Fragenlernsoftware.Controls.Controls;
using Fragenlernsoftware.Common.Auswertung;
using Fragenlernsoftware.Common;
using Fragenlernsoftware.FragenControls.Auswahl;

namespace Fragenlernsoftware.Statistic.Controls
{
    /// <summary>
    /// Interaktionslogik für StatisticAbfragenCtrl.xaml
    /// </summary>
    public partial class StatisticAbfragenCtrl : UserControl
    {
        #region Events

        public event EventHandler SelectionChanged;

        #endregion

        #region Constructors

        public StatisticAbfragenCtrl()
        {
            InitializeComponent();

            // Runs at construction so the list, chart and repeat choice are filled before the
            // first display.
            Refresh();      // Statistiken in der Listbox anzeigen
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt an, ob ein Eintrag in der Listbox ausgewählt ist.
        /// </summary>
        public bool IsSelected
        {
            // -1 means no entry in the list is selected.
            get { return lvAbfragen.SelectedIndex != -1; }
        }

        /// <summary>
        /// Gibt den ausgewählten Kenntnisstand in der Combobox aus.
        /// </summary>
        public eKenntnisstandAuswahl SelectedKenntnisstandAuswahl
        {
            get
            {
                ComboBoxItem auswahl = cmbWdh.SelectedItem as ComboBoxItem;
                if (auswahl != null)
                {
                    // Tag holds the eKenntnisstandAuswahl value stored by AddItem, so the cast
                    // relies on items being created only there.
                    return (eKenntnisstandAuswahl)auswahl.Tag;
                }
                else
                {
                    // The combo is empty whenever no session is selected, and then this value is
                    // returned.
                    return eKenntnisstandAuswahl.Undefiniert;
                }
            }
        }

        /// <summary>
        /// Gibt den ausgewählten Auswertungsstand in der Listbox zurück.
        /// </summary>
        public AuswertungsStand SelectedAuswertungsStand
        {
            get
            {
                return lvAbfragen.SelectedItem as AuswertungsStand;
            }
        }

        #endregion

        #region Buttonevents

        /// <summary>
        /// Setzt die Statistik zurück.
        /// </summary>
        private void ButtonDeleteAll_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is removed unless the user answers Yes.
            if (NewMessageBox.Show("Wollen Sie wirklich alle Einträge entfernen?", "Alle löschen", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                DeleteAll();
            }
        }

        /// <summary>
        /// Löscht den ausgewählten Eintrag.
        /// </summary>
        private void ButtonDeleteSelected_Click(object sender, RoutedEventArgs e)
        {
            if (NewMessageBox.Show("Wollen Sie wirklich den markierten Eintrag entfernen?", "Eintrag löschen", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                DeleteSelected();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Reloads whenever the control is shown or hidden, so sessions added while hidden appear
        /// on return.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Refresh();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Setzt die Statistiken zurück.
        /// </summary>
        private void DeleteAll()
        {
            AuswertungsstandManager.Instance.Clear();
            Refresh();
        }

        /// <summary>
        /// Löscht ausgewählte Statistik.
        /// </summary>
        private void DeleteSelected()
        {
            AuswertungsStand selectedItem = lvAbfragen.SelectedItem as AuswertungsStand;
            if (selectedItem != null)
            {
                // The manager entry is addressed by the session's Start value, not by the object
                // itself.
                AuswertungsstandManager.Instance.Remove(selectedItem.Start);
                Refresh();
            }
        }

        /// <summary>
        /// Lädt die Statistiken neu ein.
        /// </summary>
        public void Refresh()
        {
            // Any exception while reloading is swallowed without a message, leaving the control in
            // whatever state it reached.
            try
            {
                // The list is rebuilt only when visible, but the chart, the repeat choice and the
                // event still run when hidden.
                if (Visibility == Visibility.Visible)
                {
                    // Die Abfragen werden in umgekehrter Reinfolge eingefügt.
                    this.DataContext = null;
                    // Cleared first so the bindings let go of the old view. Reverse puts the
                    // manager's last entry at the top.
                    this.DataContext = new CollectionView(AuswertungsstandManager.Instance.GetListe().Values.Reverse());
                }
                RefreshStatistik();
                RefreshWdhAuswahl();
                // Raised on every refresh, even when the selection did not change, so listeners
                // can re-read IsSelected.
                ThrowSelectionChanged();
            }
            catch
            {
                // keine Nachrichten
            }
        }

        /// <summary>
        /// Lädt die Statistik des ausgewählten Auswertungsstandes.
        /// </summary>
        private void RefreshStatistik()
        {
            AuswertungsStand selectedAuswertung = lvAbfragen.SelectedItem as AuswertungsStand;
            if (selectedAuswertung != null)
            {
                // With no selection the chart keeps its previous data.
                chart.KenntnisstandStatistik = selectedAuswertung.StatistikAktuell;
            }
        }

        /// <summary>
        /// Aktualisiert die Auswahl an Wiederholungsfragen für ein Intervall.
        /// </summary>
        private void RefreshWdhAuswahl()
        {
            AuswertungsStand selectedAuswertung = lvAbfragen.SelectedItem as AuswertungsStand;
            // Rebuilt on every call, so options never pile up across selections.
            cmbWdh.Items.Clear();
            if (selectedAuswertung != null)
            {
                var statistik = StatistikKonverter.Convert(selectedAuswertung.StatistikAktuell);

                // Always the first item, so SelectedIndex 0 below picks it by default.
                AddItem(eKenntnisstandAuswahl.AlleFragen, "Alle Fragen...");

                // Wenn Falsche Fragen vorhanden, dann nur Fragen, die falsch waren
                // anbieten.
                if (statistik[eKenntnisstand.Falsch] > 0)
                {
                    AddItem(eKenntnisstandAuswahl.Falsch, "Fragen, die falsch beantwortet wurden...");
                }

                // Wenn Falsche, GehtSo oder nicht beantwortete Fragen angeboten werden
                // kann eine Auswahl im Vergessensinterval getroffen werden.
                if (statistik[eKenntnisstand.Falsch] > 0
                    || statistik[eKenntnisstand.GehtSo] > 0
                    || statistik[eKenntnisstand.Unbekannt] > 0)
                {
                    // Offered if any wrong, so-so or unanswered count is above zero. For example,
                    // 0 wrong and 2 so-so gives only "Alle Fragen" and this item.
                    AddItem(eKenntnisstandAuswahl.NichtGut, "Fragen, die nicht richtig beantwortet wurden...");
                }
            }
            cmbWdh.SelectedIndex = 0;
        }

        /// <summary>
        /// Fügt ein Element zur Auswahl an Wdh-Fragen hinzu.
        /// </summary>
        private void AddItem(eKenntnisstandAuswahl auswahl, string text)
        {
            ComboBoxItem item = new ComboBoxItem();
            item.Tag = auswahl;
            item.Content = text;
            item.ToolTip = text;
            cmbWdh.Items.Add(item);
        }

        /// <summary>
        /// Die Auswahl eines anderen Eintrages führt zufem Aktualisieren der Statistik.
        /// </summary>
        private void lvAbfragen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Errors while updating the chart or the combo are swallowed, so a bad entry does not
            // interrupt selecting.
            try
            {
                RefreshStatistik();
                RefreshWdhAuswahl();
            }
            catch
            {
            }
        }

        private void ThrowSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
