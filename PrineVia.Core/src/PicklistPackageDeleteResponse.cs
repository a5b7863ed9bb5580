/*
 * Response to package deletion, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistPackageDeleteResponse : ResponseBase
{
}
