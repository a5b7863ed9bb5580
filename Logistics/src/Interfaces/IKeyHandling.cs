/*
 * Callback contract for receiving a key once it has been handled.
 */
namespace Logistics.Interfaces;
public interface IKeyHandling
{
    void OnKeyHandled(string key);
}
