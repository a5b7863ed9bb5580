/*
 * Repository contract for approvals that returns a PDF stream for an approval command and reports
 * its data service type.
 */
using System.IO;
using System.Threading.Tasks;
using PrineVia.Core.EntityFramework;

namespace PrineVia.Core
{
    public interface IApprovalRepository : IRepository
    {
        Task<Stream> ReceivePdf(ApprovalCommand command);
        DataServiceType GetServiceType();
    }        
}
