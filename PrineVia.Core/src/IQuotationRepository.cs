/*
 * Declares one asynchronous operation that adds a quotation from a command.
 */
namespace PrineVia.Core;

public interface IQuotationRepository : IRepository
{
    Task<QuotationAddResponse> QuotationAddAsync(QuotationAddCommand message);
}
