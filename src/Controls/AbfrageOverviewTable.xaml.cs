/*
 * Code-behind of a user control that only adjusts its layout: it shows or collapses a selection
 * text together with its description, and turns its main stack panel horizontal or vertical.
 */
using System.Windows;
using System.Windows.Controls;

namespace Fragenlernsoftware.Statistic.Controls
{
    /// <summary>
    /// Interaction logic for AbfrageOverviewTable.xaml
    /// </summary>
    public partial class AbfrageOverviewTable : UserControl
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public AbfrageOverviewTable()
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Zeigt, ob die Fragenauswahl auch angezeigt werden soll
        /// </summary>
        public bool ShowFragenauswahl
        {
            // Reads only tbFragenauswahl, so the result matches the description's state only while
            // both are changed through this setter.
            get { return tbFragenauswahl.Visibility == Visibility.Visible; }
            set
            {
                // Collapsed rather than Hidden, so the hidden texts take no space in the layout.
                Visibility vis = value ? Visibility.Visible : Visibility.Collapsed;
                tbFragenauswahl.Visibility = 
                tbFragenauswahlDescr.Visibility = vis;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Orientierung der Abfragezeit (Horizontal oder Vertikal)
        /// </summary>
        public bool IsHorizontal
        {
           set
           {
              // Write-only: the current orientation is never read back here.
              if (value)
                 mainStack.Orientation = Orientation.Horizontal;
              else
                 mainStack.Orientation = Orientation.Vertical;
           }
        }

    }
}
