/*
 * Modal evaluation dialog for a finished session: it shows the session's statistics in two charts,
 * offers follow-up options in a combo box and returns the chosen option split into a
 * knowledge-level selection and an action. The static ShowDialog builds the window through the
 * constructor that takes an AuswertungsStand; that constructor fills the charts and options and
 * restores size and state from user settings. Window_Closing writes those settings back, and only
 * Button_Click confirms the dialog so that the combo selection is read.
 */
using Fragenlernsoftware.Common;
using Fragenlernsoftware.Common.Auswertung;
using Fragenlernsoftware.Common.Fragen;
using Fragenlernsoftware.Statistic.Properties;
using FragenLernsoftware.Auswahldefinition;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

namespace Fragenlernsoftware.Statistic.Windows
{
    /// <summary>
    /// Interaktionslogik für WindowAuswertung.xaml
    /// </summary>
    public partial class WindowAuswertung : Window
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        public WindowAuswertung()
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        public WindowAuswertung(AuswertungsStand auswertungsStand)
            : this()
        {
            DataContext = auswertungsStand;

            // Both charts receive the same StatistikAktuell array and so show the same counts.
            chart.KenntnisstandStatistik = auswertungsStand.StatistikAktuell;
            columnChart.KenntnisstandStatistik = auswertungsStand.StatistikAktuell;

            Dictionary<eKenntnisstand, int> StatistikKonvertiert;
            // The per-level counts decide below whether the options for questions not answered
            // correctly are offered.
            StatistikKonvertiert = StatistikKonverter.Convert(auswertungsStand.StatistikAktuell);

            // Each option's Tag holds its flags: knowledge levels plus one action flag. The two
            // options covering all questions are always added.
            AddItem(eAuswertungDialogResult.Unbekannt |
                    eAuswertungDialogResult.Falsch |
                    eAuswertungDialogResult.GehtSo |
                    eAuswertungDialogResult.Gut |
                    eAuswertungDialogResult.AktionAbfragen, "Alle Fragen erneut abfragen.");
            AddItem(eAuswertungDialogResult.Unbekannt |
                    eAuswertungDialogResult.Falsch |
                    eAuswertungDialogResult.GehtSo |
                    eAuswertungDialogResult.Gut |
                    eAuswertungDialogResult.AktionLernen, "Alle Fragen erneut lernen.");
            // Example: a session with every question rated Gut has zero in all three tested
            // levels, so the combo holds only the first two options. The lookups expect the
            // converted dictionary to contain these three keys.
            if ((StatistikKonvertiert[eKenntnisstand.Falsch] > 0) || (StatistikKonvertiert[eKenntnisstand.GehtSo] > 0) || (StatistikKonvertiert[eKenntnisstand.Unbekannt] > 0))
            {
                // These options leave out Gut, so the resulting selection covers only Unbekannt,
                // Falsch and GehtSo.
                AddItem(eAuswertungDialogResult.Unbekannt |
                        eAuswertungDialogResult.Falsch |
                        eAuswertungDialogResult.GehtSo |
                        eAuswertungDialogResult.AktionAbfragen, "Fragen, die nicht richtig beantwortet wurden, erneut abfragen.");
                AddItem(eAuswertungDialogResult.Unbekannt |
                        eAuswertungDialogResult.Falsch |
                        eAuswertungDialogResult.GehtSo |
                        eAuswertungDialogResult.AktionLernen, "Fragen, die nicht richtig beantwortet wurden, lernen.");
            }
            // Preselecting the first option makes sure a confirmed dialog has a ComboBoxItem for
            // ShowDialog to cast.
            cmbWdh.SelectedIndex = 0;

            // Runs after the options are added and before the window is shown, so it opens at the
            // stored size and state.
            LoadUserSettings();
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Window loaded
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
          // Focus is given here rather than in the constructor, since the button can take focus
          // only once the window is loaded.
          btnClose.Focus();
        }

       //---------------------------------------------------------------------------
       /// <summary>
       /// Loads the window state and the size.
       /// </summary>
       private void LoadUserSettings()
       {
          Width = Settings.Default.WinAuswertung_Size.Width;
          Height = Settings.Default.WinAuswertung_Size.Height;

           // Compares the stored text with "Maximized"; any other value, including "Minimized",
           // opens the window in Normal state.
           if (Settings.Default.WinAuswertung_WindowState == WindowState.Maximized.ToString())
           {
               WindowState = System.Windows.WindowState.Maximized;
           }
           else
           {
               WindowState = System.Windows.WindowState.Normal;
           }
       }

        //---------------------------------------------------------------------------
        ///<summary>
        ///Eine Auswertungsoption hinzufuegen
        ///</summary>
        ///         
        private void AddItem(eAuswertungDialogResult ergebnis, string text)
        {
            var item = new ComboBoxItem();
            item.Tag = ergebnis;
            item.Content = text;
            cmbWdh.Items.Add(item);
        }

        //---------------------------------------------------------------------------
        public static eAuswertungDialogResult ShowDialog(Window owner,
                                                         ref AuswertungsStand auswertungsStand,
                                                         out eKenntnisstandAuswahl auswahl,
                                                         out eFragenControlMode aktion,
                                                         string auswertungstext)
        {
            eAuswertungDialogResult ergebnis = eAuswertungDialogResult.Undefiniert;
            // The constructor fills the charts and options from the session; subtitle and owner
            // are set afterwards, before the blocking ShowDialog call.
            var win = new WindowAuswertung(auswertungsStand);
            win.ctrlTitle.UnterTitel = auswertungstext;
            win.Owner = owner;
            // Blocks until the window closes; only Button_Click sets DialogResult to true, so
            // closing any other way leaves ergebnis at Undefiniert.
            var result = win.ShowDialog();
            if (result == true)
            {
                // The cast expects SelectedValue to be the ComboBoxItem itself, as it is when no
                // SelectedValuePath is set; its Tag was filled by AddItem.
                ergebnis = (eAuswertungDialogResult)((ComboBoxItem)win.cmbWdh.SelectedValue).Tag;
            }
            // Takes off whole multiples of AktionLernen, where the action flags sit, to leave the
            // knowledge-level part, e.g. 0x080F leaves 0x000F. The cast only holds while these
            // lower values match eKenntnisstandAuswahl.
            int aWert = (int)ergebnis;
            for (; aWert >= (int)eAuswertungDialogResult.AktionLernen; aWert -= (int)eAuswertungDialogResult.AktionLernen) ;
            auswahl = (eKenntnisstandAuswahl)aWert;
            // AktionLernen is tested first, so a value carrying both action flags counts as
            // lernen; a value carrying neither becomes Normal.
            if ((ergebnis & eAuswertungDialogResult.AktionLernen) > 0)
            {
                aktion = eFragenControlMode.lernen;
            }
            else if ((ergebnis & eAuswertungDialogResult.AktionAbfragen) > 0)
            {
                aktion = eFragenControlMode.abfragen;
            }
            else
            {
                aktion = eFragenControlMode.Normal;
            }

            return ergebnis;
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Button close
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes the modal window and makes ShowDialog return
            // true.
            DialogResult = true;
        }

        //---------------------------------------------------------------------------
        ///<summary>
        /// Auswertungsauswahl hat sich geaendert
        ///</summary>
        ///        
        private void cmbWdh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        //---------------------------------------------------------------------------
        ///<summary>
        /// Window schließen
        ///</summary>
        ///         
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The state is stored as its enum name, the same text LoadUserSettings compares
            // against.
            Settings.Default.WinAuswertung_WindowState = WindowState.ToString();
            if (WindowState == System.Windows.WindowState.Normal)
            {
                // The size is stored only in Normal state, so closing while maximized or minimized
                // keeps the last normal size for the next opening.
                Settings.Default.WinAuswertung_Size = new System.Drawing.Size((int)this.Width, (int)this.Height);
            }
            Settings.Default.Save();
        }

    }
}
