using System.Windows.Controls;
using System.Windows.Media;

namespace Fragenlernsoftware.Controls.Controls
{
    /// <summary>
    /// Gemeinsame Basis von PieChart und ColumnChart: die Statistik und eine Farbe je Kenntnisstand.
    /// </summary>
    public abstract class KenntnisstandChart : UserControl
    {
        /// <summary>
        /// Farbe je Kenntnisstand (Unbekannt, Falsch, GehtSo, Gut).
        /// </summary>
        protected static readonly Brush[] Farben = { Brushes.LightGray, Brushes.Red, Brushes.Orange, Brushes.Green };

        protected int[] m_statistik;

        //---------------------------------------------------------------------------
        /// <summary>
        /// Anzahl der Fragen je Kenntnisstand. Setzen zeichnet das Diagramm neu; WPF ruft
        /// OnRender auch nach jeder Größenänderung auf.
        /// </summary>
        public int[] KenntnisstandStatistik
        {
            get { return m_statistik; }
            set
            {
                m_statistik = value;
                InvalidateVisual();
            }
        }
    }
}
