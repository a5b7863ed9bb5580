/*
 * Disposable message bus settings: an address, a normal and a long-running port, and a send
 * timeout.
 */
using System;

namespace PrineVia.Core
{
    public interface IBusConfig : IDisposable
    {
        int PortNumber { get; set; }
        int LongRunningPortNumber { get; set; }
        string Address { get; set; }
        TimeSpan SenderTimeout { get; set; }
    }
}
