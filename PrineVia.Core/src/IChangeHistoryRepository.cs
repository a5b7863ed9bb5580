/*
 * Repository contract to list change history entries for a SAP object type and to delete one entry
 * by code.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrineVia.Core
{
    public interface IChangeHistoryRepository : IRepository
    {
        /// <summary>
        /// If callers leave them out, valueType is null and amount is 100.
        /// </summary>
        Task<List<ChangeHistoryDto>> ChangeHistoryListAsync(SapObjectTypeEnum sapObjectType, string valueType = null, int amount = 100);
        void ChangeHistoryDelete(string code);
    }
}
