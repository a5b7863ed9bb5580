namespace PrineVia.Core;
public enum TrasactionTypeEnum
{
    Kunde,
    Bestandstransaktion,
    Produktion
}
