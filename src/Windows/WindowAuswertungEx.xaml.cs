/*
 * Shows the evaluation of a finished session broken down into sub-tests, lets the user tick which
 * sub-tests to repeat and pick a follow-up action, and hands both back to the caller. ShowDialog
 * builds the window, fills the list with a leading "Gesamt" row followed by the caller's rows,
 * adds the follow-up options, runs the window modally and then splits the chosen option into a
 * knowledge-level selection and an action. TeilpruefungStatistik rows carry a nullable tick that
 * raises PropertyChanged, and the check handler keeps the "Gesamt" row and the other rows in step,
 * using a flag so that its own changes do not re-enter it. Size and state use the same user
 * settings as WindowAuswertung.
 */
using Fragenlernsoftware.Common;
using Fragenlernsoftware.Common.Auswertung;
using Fragenlernsoftware.Common.Fragen;
using Fragenlernsoftware.Statistic.Properties;
using FragenLernsoftware.Auswahldefinition;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Fragenlernsoftware.Statistic.Windows
{
   /// <summary>
   /// One row of the sub-test list: number, name, per-level counts, overall level with its image,
   /// rating text and a tick. Only IsSelected raises PropertyChanged; the other properties change
   /// without notice, so they are set before the row is shown.
   /// </summary>
   public class TeilpruefungStatistik : System.ComponentModel.INotifyPropertyChanged
   {
      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      private bool? m_isSelected = false;

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public bool? IsSelected
      {
         get 
         { 
            return m_isSelected; 
         }
         set {
            // The event is raised on every set, even when the value does not change.
            m_isSelected = value;

            // Null when nothing has subscribed yet, so the check avoids invoking an empty event.
            if (PropertyChanged != null)
            {
               PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
            }
         }
      }

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public int Nr { get; set; }

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public string Name { get; set; }

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public int[] Statistik { get; set; }

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public FragenLernsoftware.Auswahldefinition.eKenntnisstand Kenntnisstand { get; set; }

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public System.Windows.Media.Imaging.BitmapImage KenntnisstandImage { get; set; }

      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------
      public string Wertungstext { get; set; }

      //---------------------------------------------------------------------------
      ///<summary>
      /// PropertyChanged Event
      ///</summary>
      ///         
      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
   }

   /// <summary>
   /// Interaktionslogik für WindowAuswertungEx.xaml
   /// </summary>
   public partial class WindowAuswertungEx : Window
   {
      //---------------------------------------------------------------------------
      /// <summary>
      /// Konstruktor
      /// </summary>
      public WindowAuswertungEx()
      {
         InitializeComponent();

         // Runs in the constructor, so the window already has its stored size before ShowDialog
         // shows it.
         LoadUserSettings();
      }

      //---------------------------------------------------------------------------
      private void AddItem(eAuswertungDialogResult ergebnis, string text)
      {
         // The option's flags travel in Tag; ShowDialog reads them back from the selected item.
         var item = new ComboBoxItem();
         item.Tag = ergebnis;
         item.Content = text;
         cmbWdh.Items.Add(item);
      }
      
      //---------------------------------------------------------------------------
      private void Init(AuswertungsStand auswertungsStand)
      {
         // Sets the session as the window's DataContext, so its bindings read from the session.
         DataContext = auswertungsStand;

         Dictionary<eKenntnisstand, int> StatistikKonvertiert;
         // These counts cover the whole session, not the ticked sub-tests, and decide whether the
         // options for questions not answered correctly are added.
         StatistikKonvertiert = StatistikKonverter.Convert(auswertungsStand.StatistikAktuell);

         AddItem(eAuswertungDialogResult.Unbekannt |
                 eAuswertungDialogResult.Falsch |
                 eAuswertungDialogResult.GehtSo |
                 eAuswertungDialogResult.Gut |
                 eAuswertungDialogResult.AktionAbfragen, "Alle Fragen der ausgewählten Themengebiete erneut abfragen.");
         AddItem(eAuswertungDialogResult.Unbekannt |
                 eAuswertungDialogResult.Falsch |
                 eAuswertungDialogResult.GehtSo |
                 eAuswertungDialogResult.Gut |
                 eAuswertungDialogResult.AktionLernen, "Alle Fragen der ausgewählten Themengebiete erneut lernen.");
         // Example: counts of zero for Falsch, GehtSo and Unbekannt leave only the two options
         // covering all questions of the chosen topics.
         if ((StatistikKonvertiert[eKenntnisstand.Falsch] > 0) || (StatistikKonvertiert[eKenntnisstand.GehtSo] > 0) || (StatistikKonvertiert[eKenntnisstand.Unbekannt] > 0))
         {
            AddItem(eAuswertungDialogResult.Unbekannt |
                    eAuswertungDialogResult.Falsch |
                    eAuswertungDialogResult.GehtSo |
                    eAuswertungDialogResult.AktionAbfragen, "Fragen, der ausgewählten Themengebiete, die nicht richtig beantwortet wurden, erneut abfragen.");
            AddItem(eAuswertungDialogResult.Unbekannt |
                    eAuswertungDialogResult.Falsch |
                    eAuswertungDialogResult.GehtSo |
                    eAuswertungDialogResult.AktionLernen, "Fragen, der ausgewählten Themengebiete,  die nicht richtig beantwortet wurden, lernen.");
         }
         // Preselecting the first option gives a confirmed dialog a ComboBoxItem to cast in
         // ShowDialog.
         cmbWdh.SelectedIndex = 0;
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Loads the window state and the size.
      /// </summary>
      private void LoadUserSettings()
      {
         Width = Settings.Default.WinAuswertung_Size.Width;
         Height = Settings.Default.WinAuswertung_Size.Height;

         // Any stored text other than "Maximized", including "Minimized", opens the window in
         // Normal state. Because the keys are shared with WindowAuswertung, whichever window
         // closed last decides the next size.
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
      /// <summary>
      /// Teilprüfungen in ein ListView einetragen
      /// </summary>
      private void InitTeilpruefungen(List<TeilpruefungStatistik> teilpruefungen, AuswertungsStand auswertungsStand, string gesamtWertungstext, eKenntnisstand gesamtKenntnisstand)
      {
         // The caller's list is changed in place: the "Gesamt" row goes to index 0 with the
         // session's StatistikAktuell and overall level. Its Nr of 0 makes IsGesamtItem treat it
         // as the parent row and keeps it out of GetSelectedTeilpruefungen.
         teilpruefungen.Insert(0, new TeilpruefungStatistik()
         {
            Name = "Gesamt",
            Statistik = auswertungsStand.StatistikAktuell,
            Kenntnisstand = gesamtKenntnisstand,
            KenntnisstandImage = ImageAusKenntnisstand(gesamtKenntnisstand),
            Wertungstext = gesamtWertungstext,
            Nr = 0,
            IsSelected = true
         });
         
         //selected all items
         teilpruefungen.ForEach(p => { p.IsSelected = true; p.KenntnisstandImage = ImageAusKenntnisstand(p.Kenntnisstand); });

         // The caller's own list becomes the source, so the check handler and
         // GetSelectedTeilpruefungen work on the same row objects. List<T> sends no change
         // notices, so rows added to it later would not appear.
         lvTeilpruefungen.ItemsSource = teilpruefungen;
      }
      
      //---------------------------------------------------------------------------
      /// <summary>
      /// Liefert das Bild zum Kenntnisstand.
      /// </summary>
      private BitmapImage ImageAusKenntnisstand(eKenntnisstand stand)
      {
         // Looks the image up by key in this window's Resources dictionary.
         switch (stand)
         {
            case eKenntnisstand.Falsch: return Resources["ImgSmileyFalsch"] as BitmapImage;
            case eKenntnisstand.GehtSo: return Resources["ImgSmileyGehtSo"] as BitmapImage;
            case eKenntnisstand.Gut: return Resources["ImgSmileyOK"] as BitmapImage;
         }
         // Any level other than Falsch, GehtSo or Gut gets the question icon. `as` gives null if
         // the resource is not a BitmapImage.
         return Resources["IconQuestion"] as BitmapImage;
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// teilpruefungen: Liste der Teilpruefungen
      /// Rueckgabe aber auch out parameter teilpruefungen: Liste der ausgewählten Teilpruefungen
      /// </summary>
      public static eAuswertungDialogResult ShowDialog(Window owner,
                                                       AuswertungsStand auswertungsStand,
                                                       eKenntnisstand gesamtKenntnisstand,
                                                       string auswertungstext,
                                                       List<TeilpruefungStatistik> teilpruefungen,
                                                       out eKenntnisstandAuswahl auswahl,
                                                       out eFragenControlMode aktion,
                                                       out int[] themenNr)
      {
         // C# requires out parameters to be assigned on every path; each of these is assigned
         // again below before the method returns.
         auswahl = eKenntnisstandAuswahl.AlleFragen;
         aktion = eFragenControlMode.lernen;
         themenNr = new int[0];

         eAuswertungDialogResult ergebnis = eAuswertungDialogResult.Undefiniert;
         var win = new WindowAuswertungEx();
         // The same text is passed below as the "Gesamt" row's rating text.
         win.title.UnterTitel = auswertungstext;
         win.Owner = owner;
         // The rows and options must be set up before ShowDialog, which blocks until the window
         // closes.
         win.InitTeilpruefungen(teilpruefungen, auswertungsStand, auswertungstext, gesamtKenntnisstand);
         win.Init(auswertungsStand);
         // Only Button_Click sets DialogResult to true; closing any other way leaves ergebnis at
         // Undefiniert.
         var result = win.ShowDialog();
         if (result == true)
         {
            // The cast expects SelectedValue to be the ComboBoxItem itself, as it is when no
            // SelectedValuePath is set.
            ergebnis = (eAuswertungDialogResult)((ComboBoxItem)win.cmbWdh.SelectedValue).Tag;
         }
         // Read whether or not the dialog was confirmed, so closing without confirming still
         // returns the ticked sub-tests.
         themenNr = win.GetSelectedTeilpruefungen();

         
         int aWert = (int)ergebnis;
         // Takes off whole multiples of AktionLernen to get the knowledge-level part,
         // e.g. 0x0407 leaves 0x0007.
         for (; aWert >= (int)eAuswertungDialogResult.AktionLernen; aWert -= (int)eAuswertungDialogResult.AktionLernen);
         auswahl = (eKenntnisstandAuswahl)aWert;
         // AktionLernen is tested first, so a value carrying both action flags counts as lernen; a
         // value carrying neither becomes Normal.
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
      //---------------------------------------------------------------------------
      private int[] GetSelectedTeilpruefungen()
      {
         // Example: rows Nr 0 ("Gesamt", ticked), Nr 2 ticked and Nr 5 unticked give the array
         // {2}.
         System.Collections.Generic.List<int> chosen = new System.Collections.Generic.List<int>();
         foreach (var item in lvTeilpruefungen.Items)
         {
            TeilpruefungStatistik statistik = item as TeilpruefungStatistik;
            // == true treats a null tick as not selected; Nr > 0 drops the "Gesamt" row.
            if (statistik.IsSelected == true && statistik.Nr > 0)
            {
               chosen.Add(statistik.Nr);    
            }
         }
         return chosen.ToArray();
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Statistik der ausgewählten Teilpruefung anzeigen.
      /// </summary>
      private void RefreshStatistik()
      {
         // SelectedItem is the highlighted row, not the ticked ones, so the charts follow the
         // highlight.
         TeilpruefungStatistik teilpruefung = lvTeilpruefungen.SelectedItem as TeilpruefungStatistik;

         // With no row highlighted, the charts keep showing the last statistics they were given.
         if (teilpruefung != null)
         {
            chart.KenntnisstandStatistik = teilpruefung.Statistik;
            // Both charts get the same array and so show the same counts.
            columnChart.KenntnisstandStatistik = teilpruefung.Statistik;
         }
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Teilpruefungen Auswahl hat sich geaendert.
      /// </summary>
      private void lvTeilpruefungen_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         RefreshStatistik();
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Window schließen.
      /// </summary>
      private void Button_Click(object sender, RoutedEventArgs e)
      {
         // Setting DialogResult to true closes the window and makes ShowDialog return true.
         DialogResult = true;
      }
      
      //---------------------------------------------------------------------------
      /// <summary>
      /// Window wurde geladen.
      /// </summary>
      private void Window_Loaded(object sender, RoutedEventArgs e)
      {
      }
      
      //---------------------------------------------------------------------------
      /// <summary>
      /// Checkboxen werden gerade synchronisiert
      /// </summary>
      private bool itemCheckboxSync = false;
      
      //---------------------------------------------------------------------------
      /// <summary>
      /// Check the item is parent collection
      /// </summary>
      private bool IsGesamtItem(TeilpruefungStatistik a_teilpruefung)
      { 
         // A null row is not the parent, so callers can pass an unchecked as-cast result.
         if (a_teilpruefung == null) 
         {  
            return false;
         }

         // Nr 0 or less marks the "Gesamt" row; for example Nr 0 gives true and Nr 3 gives false.
         if (a_teilpruefung.Nr <= 0)
         {
            return true;
         }

         return false;
      }
      
      //---------------------------------------------------------------------------
      /// <summary>
      /// Check children
      /// </summary>
      private void itemCheckbox_Checked(object sender, RoutedEventArgs e)
      {
         //checkboxes are currently being synchronized?
         if (itemCheckboxSync) { return; }

         itemCheckboxSync = true; // stop OnChecked being called while we change the checkboses below.

         // Any exception in the body is caught by the empty catch, so execution always reaches the
         // reset of the flag below.
         try
         {
            // The row behind the clicked checkbox comes from its DataContext.
            var checkbox = e.Source as CheckBox;
            var context = checkbox.DataContext as TeilpruefungStatistik;
            
            // A change on the "Gesamt" row is copied to every other row; each of those sets raises
            // PropertyChanged, and the flag keeps the resulting checkbox events from re-entering
            // this handler.
            if (IsGesamtItem(context))
            {
               //check all items
               foreach (TeilpruefungStatistik _item in lvTeilpruefungen.ItemsSource)
               {
                  if (_item != context)
                  {
                     _item.IsSelected = context.IsSelected;
                  }
               }
            }
            else
            { 
               //collect status
               bool allSameState = true;
               TeilpruefungStatistik parent = null;
               // Compares every non-parent row with the clicked row's new state; the row found by
               // IsGesamtItem becomes the parent.
               foreach (TeilpruefungStatistik _item in lvTeilpruefungen.ItemsSource)
               {
                  if (!IsGesamtItem(_item))
                  {
                     if (_item.IsSelected != context.IsSelected)
                     {
                        allSameState = false;          
                     }
                  }
                  else
                  {
                     parent = _item;
                  }
               }

               //update gesamt
               if (allSameState)
               {
                  parent.IsSelected = context.IsSelected;
               }
               else
               {
                  parent.IsSelected = false;
               }
            }
         }
         catch { } 
         
         itemCheckboxSync = false; // re-enable calling of OnChecked.
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Window schließen
      /// </summary>
      ///         
      private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // The state is saved as its enum name, the text LoadUserSettings compares with.
         Settings.Default.WinAuswertung_WindowState = WindowState.ToString();
         if (WindowState == System.Windows.WindowState.Normal)
         {
            // The size is stored only in Normal state, so closing while maximized or minimized
            // keeps the last normal size.
            Settings.Default.WinAuswertung_Size = new System.Drawing.Size((int)this.Width, (int)this.Height);
         }
         // Save writes the user-scoped settings so they carry over to the next run.
         Settings.Default.Save(); 
      }
   } 
 
}
