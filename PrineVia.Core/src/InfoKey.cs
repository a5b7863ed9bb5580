/*
 * Message keys; the one member carries an explicit numeric value.
 */
namespace PrineVia.Core;

public enum InfoKey {
    INF_ChooseCurrencies = 20001
}
