/*
 * Order codes; General is the default value 0.
 */
namespace PrineVia.Core;

public enum OrderCodeEnum
{
    General = 0, 
    XDocking = 1
}
