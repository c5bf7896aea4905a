using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Fragenlernsoftware.Controls.Controls;

namespace Fragenlernsoftware.FragenControls.Controls
{
    /// <summary>
    /// Säulendiagramm der Fragen je Kenntnisstand: eine Säule je Kenntnisstand, ihre Höhe im
    /// Verhältnis zur größten Anzahl, beschriftet mit der Anzahl.
    /// </summary>
    public class ColumnChart : KenntnisstandChart
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Zeichnet die Säulen.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            int max = m_statistik == null || m_statistik.Length == 0 ? 0 : m_statistik.Max();
            if (max == 0)
            {
                return;
            }

            Typeface schrift = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            // Über der höchsten Säule bleibt eine Zeile für ihre Beschriftung frei.
            double hoehe = ActualHeight - FontFamily.LineSpacing * FontSize;
            double breite = ActualWidth / m_statistik.Length;
            for (int i = 0; i < m_statistik.Length; i++)
            {
                double h = hoehe > 0 ? hoehe * m_statistik[i] / max : 0;
                double x = i * breite;
                dc.DrawRectangle(Farben[i % Farben.Length], null,
                                 new Rect(x + breite * 0.1, ActualHeight - h, breite * 0.8, h));

                FormattedText text = new FormattedText(m_statistik[i].ToString(), CultureInfo.CurrentCulture,
                                                       FlowDirection.LeftToRight, schrift, FontSize,
                                                       Foreground, pixelsPerDip);
                dc.DrawText(text, new Point(x + (breite - text.Width) / 2, ActualHeight - h - text.Height));
            }
        }
    }
}
