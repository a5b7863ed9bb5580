/*
 * Contract that fetches licence portal data as a LicensePortalDto, asynchronously.
 */
using System.Threading.Tasks;
using PrineVia.Global;

namespace PrineVia.Core
{
    public interface IDeploymentAgentDataFetcher
    {
        Task<LicensePortalDto> GetLicensePortalData();
    }
}
