/*
 * Contract for sending commands and registering message handlers. Register takes the DI service
 * collection and types whose assemblies hold the messages.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace PrineVia.Core
{
    public interface ICommandSender
    {
        /// <summary>
        /// Send accepts only ICommand types, while both handler registrations accept any IMessage.
        /// </summary>
        Task Send<T>(T command) where T : ICommand;
        void RegisterHandler<T>(Action<T> handler, string targetMethode) where T : IMessage;
        void RegisterSubHandler<T>(Action<T> handler, string targetMethode) where T : IMessage;
        void Register(IServiceCollection _services, params Type[] typesFromAssemblyContainingMessages);
    }
}
