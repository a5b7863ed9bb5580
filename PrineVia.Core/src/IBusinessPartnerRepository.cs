/*
 * Repository contract for business partners. It covers list queries, lookup of one partner by card
 * code, and add, update and delete for partners, their addresses and their contacts. Each write
 * takes its own command type and returns a matching response type, so a caller builds the command
 * and awaits the typed result. Every member except the two cache-name properties returns a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PrineVia.Core.EntityFramework;

namespace PrineVia.Core
{
    public interface IBusinessPartnerRepository : IRepository
    {
        /// <summary>
        /// Two read-only strings named as cache files; the implementation decides their values.
        /// </summary>
        string xCACHE_FILE_BUSINESS_PARTNER { get; }
        string xCACHE_FILE_BUSINESS_PARTNER_ALL { get; }
        /// <summary>
        /// Three overloads return the same string list: with no filter, filtered by card type, and
        /// filtered by card type plus an active-only switch.
        /// </summary>
        Task<List<string>> BusinessPartnersAll();
        Task<List<string>> BusinessPartnersAll(string cardType);
        Task<List<string>> BusinessPartnersAll(string cardType, bool onlyActive);
        /// <summary>
        /// Both list methods return BusinessPartnerListDto items, but each takes its own query
        /// type.
        /// </summary>
        Task<List<BusinessPartnerListDto>> BusinessPartnerListAsync(BusinessPartnerListQuery command);
        Task<List<BusinessPartnerListDto>> BusinessPartnerFullListAsync(BusinessPartnerFullListQuery command);
        Task<BusinessPartnerDto> BusinessPartnerAsync(string cardCode);
        Task<BusinessPartnerAddResponse> BusinessPartnerAddAsync(BusinessPartnerAddCommand command);
        Task<BusinessPartnerExtendedAddResponse> BusinessPartnerExtendedAddAsync(BusinessPartnerExtendedAddCommand command);
        Task<BusinessPartnerDeleteResponse> BusinessPartnerDeleteAsync(BusinessPartnerDeleteCommand command);
        Task<BusinessPartnerUpdateResponse> BusinessPartnerUpdateAsync(BusinessPartnerUpdateCommand command);
        Task<BusinessPartnerAddressAddResponse> BusinessPartnerAddressAddAsync(BusinessPartnerAddressAddCommand command);
        Task<BusinessPartnerAddressUpdateResponse> BusinessPartnerAddressUpdateAsync(BusinessPartnerAddressUpdateCommand command);
        Task<BusinessPartnerAddressDeleteResponse> BusinessPartnerAddressDeleteAsync(BusinessPartnerAddressDeleteCommand command);
        Task<BusinessPartnerContactAddResponse> BusinessPartnerContactAddAsync(BusinessPartnerContactAddCommand command);
        Task<BusinessPartnerContactUpdateResponse> BusinessPartnerContactUpdateAsync(BusinessPartnerContactUpdateCommand command);
        Task<BusinessPartnerContactDeleteResponse> BusinessPartnerContactDeleteAsync(BusinessPartnerContactDeleteCommand command);
        /// <summary>
        /// Contact listing returns ContactEmployeesDto items, not a contact-specific DTO.
        /// </summary>
        Task<List<ContactEmployeesDto>> BusinessPartnerContactListAsync(BusinessPartnerContactListQuery command);
    }
}
