/*
 * Builds the knowledge-level statistics shown per topic. SetData turns each topic of a
 * ThemaContainerModel into a StatistikItem that holds the topic's count array and a smiley image
 * chosen from its overall level. It also sums all topic arrays into one total, which becomes the
 * "Alle Fragen..." row at index 0. The finished list is bound to lvStatistic, and selecting a row
 * passes that row's array to both charts through RefreshStatistik. Nothing is shown until SetData
 * has been called.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using Fragenlernsoftware.FragenControls.Auswahl;
using System.Windows.Media.Imaging;
using FragenLernsoftware.Auswahldefinition;
using FragenLernsoftware.Datenbank;
using Fragenlernsoftware.Controls.Controls;
using Fragenlernsoftware.FragenControls.Controls;

namespace Fragenlernsoftware.Statistic.Controls
{
    /// <summary>
    /// Interaktionslogik für StatisticThema.xaml
    /// </summary>
    public partial class StatisticThema : UserControl
    {
        #region StatistikItem

        /// <summary>
        /// Eintrag für die Anzeige aller Modelle.
        /// </summary>
        public class StatistikItem
        {
            /// <summary>
            /// Topic rows take the topic Id here; the summary row uses 0.
            /// </summary>
            public int Nr { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Count array from ThemenStatistikManager. Both charts receive this same reference.
            /// </summary>
            public int[] Statistik { get; set; }
            public BitmapImage KenntnisImage { get; set; }
            public string KenntnisToolTip { get; set; }

            public StatistikItem(int nr, string title, string description)
            {
                Nr = nr;
                Title = title;
                Description = description;
                KenntnisToolTip = "Ihr Kenntnisstand für '" + title + "'.";
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor initialisiert die Komponenten.
        /// </summary>
        public StatisticThema()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gibt einen Imgagesource für die Anzeige des sumarischen Kenntnisstandes aus.
        /// </summary>
        /// <param name="stand"></param>
        /// <returns></returns>
        private BitmapImage ImageAusKenntnisstand(eKenntnisstand stand)
        {
            // Any level without its own case, such as Unbekannt, gets the question icon. A
            // resource that is not a BitmapImage yields null.
            switch (stand)
            {
                case eKenntnisstand.Falsch:
                    return this.Resources["ImgSmileyFalsch"] as BitmapImage;

                case eKenntnisstand.GehtSo:
                    return this.Resources["ImgSmileyGehtSo"] as BitmapImage;

                case eKenntnisstand.Gut:
                    return this.Resources["ImgSmileyOK"] as BitmapImage;

                default:
                    return this.Resources["IconQuestion"] as BitmapImage;
            }
        }

        /// <summary>
        /// Liest die Daten der statischen Inhaltsverzeichnisklasse 
        /// </summary>
        /// <param name="themencontainer"></param>
        public void SetData(ThemaContainerModel themencontainer)
        {
            StatistikItem statistik = null;
            int[] statistikGesamt = null;
            ObservableCollection<StatistikItem> list = new ObservableCollection<StatistikItem>();

            // If the container is null or has no topics, statistikGesamt stays null, so the
            // summary row is the only entry and its Statistik is null.
            if (themencontainer != null && themencontainer.Themen.Count > 0)
            {
                // Neues Statistik-Item erstellen und in die Liste
                // hinzufügen. Von den Statistikinformationen für die
                // Chart-Controls wird die Statistik für alle Fragen
                // erstellt.
                int[] stat;
                foreach (ThemaViewModel t in themencontainer.Themen)
                {
                    statistik = new StatistikItem(t.Id, t.Title, t.Description);
                    eKenntnisstand eKenntnis = ThemenStatistikManager.GetThemaKenntnisstand(t.Id, out stat);
                    // Kenntnisimage setzen (Smily)
                    statistik.KenntnisImage = ImageAusKenntnisstand(eKenntnis);
                    statistik.Statistik = stat;
                    if (statistikGesamt == null)
                    {
                        // The first array is cloned so that adding later topics does not change
                        // the first topic's own Statistik.
                        statistikGesamt = (int[])stat.Clone();
                    }
                    else
                    {
                        // Later arrays are added index by index over their own length. For
                        // example, [1,2,0] and [0,1,3] give [1,3,3].
                        for (int i = 0; i < stat.Length; i++)
                        {
                            statistikGesamt[i] += stat[i];
                        }
                    }
                    list.Add(statistik);
                }
            }

            // Statistik für "Alle Fragen ..." hinzufügen
            statistik = new StatistikItem(0, "Alle Fragen...", "Übersicht über alle Fragen.");
            statistik.Statistik = statistikGesamt;
            // Kenntnisimage setzen (Smily)
            statistik.KenntnisImage = ImageAusKenntnisstand(ThemenStatistikManager.GetKenntnisstand(statistikGesamt));
            // The summary row is inserted at the front after the loop because its total is only
            // complete once every topic has been added.
            list.Insert(0, statistik);

            // ItemSource auf null setzen, um
            // SelecitonChanged-Event auszulösen.
            lvStatistic.ItemsSource = null;

            lvStatistic.ItemsSource = list;
            // Index 0 selects the summary row, so the charts first show the totals for all topics.
            lvStatistic.SelectedIndex = 0;
        }

        private void RefreshStatistik()
        {
            StatistikItem statistik = lvStatistic.SelectedItem as StatistikItem;
            // With no selection, for example while ItemsSource is null, the charts keep their
            // previous data.
            if (statistik != null)
            {
                chart.KenntnisstandStatistik = statistik.Statistik;
                columnChart.KenntnisstandStatistik = statistik.Statistik;
            }
        }

        #endregion

        #region Events

        private void lvStatistic_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each change of the selected row pushes that row's array to both charts.
            RefreshStatistik();
        }

        #endregion
    }
}
