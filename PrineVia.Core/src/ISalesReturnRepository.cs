/*
 * Declares one asynchronous operation that creates a sales return from a command.
 */
namespace PrineVia.Core;

public interface ISalesReturnRepository : IRepository
{
    Task<SalesReturnCreateResponse> CreateSalesReturnAsync(SalesReturnCreateCommand command);
}
