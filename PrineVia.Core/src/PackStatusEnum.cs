/*
 * Pack outcomes, with Ok as the default value 0.
 */
namespace PrineVia.Core;

public enum PackStatusEnum {
    Ok = 0,
    Warnung = 1
}
