namespace PrineVia.Core;

public enum TransferMode
{
    All,
    Unmodified, // Erstübertragung
    Transfered // einmal oder mehrfach zuvor übertragen !nur geänderte!
}
