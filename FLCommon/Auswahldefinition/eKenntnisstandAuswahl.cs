namespace FragenLernsoftware.Auswahldefinition
{
    /// <summary>
    /// Auswahl der Fragen nach Kenntnisstand. Die Werte sind dieselben Bits wie die
    /// Kenntnisstand-Flags von eAuswertungDialogResult (Unbekannt 1, Falsch 2, GehtSo 4, Gut 8).
    /// </summary>
    public enum eKenntnisstandAuswahl
    {
        Undefiniert = 0,
        /// <summary>
        /// Nur falsch beantwortete Fragen.
        /// </summary>
        Falsch = 0x0002,
        /// <summary>
        /// Unbekannt, Falsch und GehtSo: 1|2|4.
        /// </summary>
        NichtGut = 0x0007,
        /// <summary>
        /// Alle vier Kenntnisstände: 1|2|4|8.
        /// </summary>
        AlleFragen = 0x000F,
    }
}
