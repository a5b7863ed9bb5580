/*
 * Asks for notifications matching a subscriptions string. The reply holds a NotificationDto.
 */
namespace PrineVia.Core;
public class NotificationQuery : QueryBase
{
    public const string Route = "api/Common/Notifications";
    public override string ApiRoute => Route;
    public string Subscriptions { get; set; }
    public static NotificationQuery Create(string subscriptions) => new() { Subscriptions = subscriptions };
}
public class NotificationResponse : SingleResponse<NotificationDto>
{
}
/// <summary>
/// Its Notifications list starts empty, not null.
/// </summary>
public class NotificationDto
{
    public List<string> Notifications { get; set; } = new();
}
