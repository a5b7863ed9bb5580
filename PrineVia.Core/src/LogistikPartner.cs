/*
 * Logistics partners, with Undefined as the default value 0.
 */
namespace PrineVia.Core;

public enum LogistikPartner {
    Undefined = 0,
    Galliker = 1,
    Rudolph = 2,
    Diepvries = 3,
    Hiwa = 4
}
