namespace PrineVia.Core;
public enum SeverityEnum
{
    /// <summary>
    /// Nicht nach aussen gehende Logmeldung
    /// </summary>
    Low,

    /// <summary>
    /// Nicht fehlerhaftes aber Warnmeldungsbedürftiges verhalten
    /// </summary>
    Warning,

    /// <summary>
    /// Nach aussen gehende kritische Meldung bzw. Fehlermeldung
    /// </summary>
    Critical,
}
