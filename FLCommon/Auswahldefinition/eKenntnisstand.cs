namespace FragenLernsoftware.Auswahldefinition
{
    /// <summary>
    /// Kenntnisstand einer Frage. Der Wert ist zugleich der Index in einem
    /// Statistik-Array (Anzahl der Fragen je Kenntnisstand).
    /// </summary>
    public enum eKenntnisstand
    {
        Unbekannt = 0,
        Falsch = 1,
        GehtSo = 2,
        Gut = 3,
    }
}
