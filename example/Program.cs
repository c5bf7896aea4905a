using System;
using System.Windows;

namespace Fragenlernsoftware.Statistic.Example
{
    /// <summary>
    /// Startet das Beispiel: ein Fenster mit allen Ansichten der Statistik.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new Application().Run(new MainWindow());
        }
    }
}
