/*
 * Single-method contract that asynchronously picks and returns the app's main page.
 */
namespace Logistics.Interfaces;

public interface IHubService
{
    Task<Page> RouteMainPage();
}
