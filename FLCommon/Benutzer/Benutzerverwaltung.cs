using System.Collections.Generic;

namespace FragenLernsoftware.Benutzer
{
    /// <summary>
    /// Prozessweite Verwaltung des aktuellen Benutzers.
    /// </summary>
    public class Benutzerverwaltung
    {
        private static Benutzerverwaltung instance = new Benutzerverwaltung();

        public static Benutzerverwaltung Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Privater Konstruktor.
        /// </summary>
        Benutzerverwaltung()
        {
            Benutzerdaten = new Benutzerdaten();
        }

        /// <summary>
        /// Daten des aktuellen Benutzers.
        /// </summary>
        public Benutzerdaten Benutzerdaten { get; private set; }
    }

    /// <summary>
    /// Daten eines Benutzers unter einem Schlüssel, im Speicher.
    /// </summary>
    public class Benutzerdaten
    {
        private Dictionary<string, object> m_daten = new Dictionary<string, object>();

        //---------------------------------------------------------------------------
        /// <summary>
        /// Liefert das Objekt unter key. Fehlt es, wird defaultValue unter key abgelegt
        /// und geliefert, so dass Änderungen daran erhalten bleiben.
        /// </summary>
        public T GetDaten<T>(string key, T defaultValue)
        {
            object daten;
            if (!m_daten.TryGetValue(key, out daten))
            {
                daten = defaultValue;
                m_daten[key] = daten;
            }
            return (T)daten;
        }
    }
}
