namespace Fragenlernsoftware.Common.Fragen
{
    /// <summary>
    /// Modus, in dem die Fragen nach der Auswertung gezeigt werden.
    /// </summary>
    public enum eFragenControlMode
    {
        Normal,
        lernen,
        abfragen,
    }
}
