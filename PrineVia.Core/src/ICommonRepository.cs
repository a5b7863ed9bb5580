/*
 * Repository contract that returns notification badges for a notification query.
 */
using System.Threading.Tasks;

namespace PrineVia.Core
{
    public interface ICommonRepository : IRepository
    {
        Task<Badges> NotificationsAsync(NotificationQuery query);
    }
}
