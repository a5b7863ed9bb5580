/*
 * Response to package creation, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistPackageCreateResponse : ResponseBase
{
}
