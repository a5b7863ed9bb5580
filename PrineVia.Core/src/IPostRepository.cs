/*
 * Declares processing of logistic entries, address label generation from a delivery, and setup of
 * a logistic user table and default SAP queries.
 */
namespace PrineVia.Core;

public interface IPostRepository : IRepository
{
    Task<List<ProcessLogisticEntriesResponse>> ProcessLogisticEntries(ProcessLogisticEntriesCommand command);
    Task<GenerateAddressLabelResponse> GenerateAddressLabelFromDelivery(GenerateAddressLabelCommand command);
    Task CreateLogisticUserTable(CreateLogisticUserTableCommand command);

    Task AddDefaultQueriesToSap(AddDefaultQueriesToSapCommand command);
}
