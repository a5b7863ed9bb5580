namespace PrineVia.Core;
public enum TaskState
{
    /// <summary>
    /// Auftrag ist im Ready Zustand und wartet auf tansfer.
    /// </summary>
    Pending = 10,

    /// <summary>
    /// Auftrag ist im Executing Zustand.
    /// </summary>
    Running = 20,

    /// <summary>
    /// Bei der Ausführung des Auftrags ist ein Fehler aufgetreten.
    /// </summary>
    Faulty = 90,

    /// <summary>
    /// Auftrag wurde erfolgreich ausgeführt.
    /// </summary>
    Successful = 100

}
