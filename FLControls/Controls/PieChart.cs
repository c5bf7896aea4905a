/*
 * Draws a pie chart of question counts per knowledge level from the statistics array held by
 * KenntnisstandChart, with one slice for each nonzero entry, coloured by that entry's index.
 * OnRender starts at the top and walks the entries in order. It turns each entry's share of the
 * total into a sweep angle and advances the start angle by that amount. PunktAufKreis converts an
 * angle in degrees into a point on the circle.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Fragenlernsoftware.Controls.Controls
{
    /// <summary>
    /// Kreisdiagramm der Fragen je Kenntnisstand: ein Stück je Kenntnisstand, so groß wie sein Anteil.
    /// </summary>
    public class PieChart : KenntnisstandChart
    {
        //---------------------------------------------------------------------------
        /// <summary>
        /// Zeichnet die Stücke im Uhrzeigersinn ab 12 Uhr.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // A null or all-zero array gives a sum of zero and leaves the chart empty, which also
            // keeps the sweep calculation below from dividing by zero.
            int summe = m_statistik == null ? 0 : m_statistik.Sum();
            if (summe == 0)
            {
                return;
            }

            // The radius fits the smaller side, so the circle stays round in a control that is not
            // square.
            double radius = Math.Min(ActualWidth, ActualHeight) / 2;
            Point mitte = new Point(ActualWidth / 2, ActualHeight / 2);
            // Minus 90 degrees points up because screen y grows downward; for example {1,2,3,4}
            // has a sum of 10 and gives sweeps of 36, 72, 108 and 144 degrees from there.
            double winkel = -90;
            for (int i = 0; i < m_statistik.Length; i++)
            {
                Brush farbe = Farben[i % Farben.Length];
                if (m_statistik[i] == summe)
                {
                    // Ein Bogen über 360° lässt sich nicht zeichnen: der volle Kreis.
                    dc.DrawEllipse(farbe, null, mitte, radius, radius);
                    return;
                }
                if (m_statistik[i] > 0)
                {
                    double bogen = 360.0 * m_statistik[i] / summe;
                    StreamGeometry stueck = new StreamGeometry();
                    using (StreamGeometryContext ctx = stueck.Open())
                    {
                        ctx.BeginFigure(mitte, true, true);
                        ctx.LineTo(PunktAufKreis(mitte, radius, winkel), true, false);
                        // The large-arc flag is set for sweeps over 180 degrees; without it ArcTo
                        // would take the shorter arc between the same two points.
                        ctx.ArcTo(PunktAufKreis(mitte, radius, winkel + bogen), new Size(radius, radius), 0,
                                  bogen > 180, SweepDirection.Clockwise, true, false);
                    }
                    dc.DrawGeometry(farbe, null, stueck);
                    winkel += bogen;
                }
            }
        }

        //---------------------------------------------------------------------------
        private static Point PunktAufKreis(Point mitte, double radius, double winkel)
        {
            double rad = winkel * Math.PI / 180;
            return new Point(mitte.X + radius * Math.Cos(rad), mitte.Y + radius * Math.Sin(rad));
        }
    }
}
