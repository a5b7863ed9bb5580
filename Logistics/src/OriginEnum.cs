/*
 * Tells what started an action: the user, a first visit, a pull, or an automatic refresh.
 */
namespace Logistics;

public enum OriginEnum
{
    UserInteraction = 0,
    FirstVisit = 1,
    Pull = 2,
    AutoRefresh = 3,
}
