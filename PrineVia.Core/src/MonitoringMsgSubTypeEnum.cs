/*
 * Monitoring message subtypes numbered 0 to 16, with Undefined at -1, so the default value 0 means
 * Rueckmeldung rather than unset.
 */
namespace PrineVia.Core;

public enum MonitoringMsgSubTypeEnum
{
    Undefined = -1,
    Rueckmeldung = 0,
    Proforma = 1,
    Kommissionierliste = 2,
    Bestellung = 3,
    Lieferung = 4,
    Rechnung = 5,
    Geparkt = 6,
    Wareneingang = 7,
    Kundenauftrag = 8,
    Produktionsauftrag = 9,
    Produktions_Ausgang = 10,
    Produktions_Eingang = 11,
    Gutschrift = 12,
    Sendung = 13,
    Journalbuchung = 14,
    Stückliste = 15,
    BLP = 16
}
