/*
 * Repository contract that imports exchange rates for a currency, with a flag controlling whether
 * rates are overwritten.
 */
using System.Threading.Tasks;
using PrineVia.Core.EntityFramework;

namespace PrineVia.Core
{
    public interface IGeneralRepository : IRepository
    {
        Task<ExchangeRatesReponse> ImportExchageRatesAsync(string currency, bool overwriteRate);
    }
}
