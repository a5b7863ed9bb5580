/*
 * Declares pick list operations: picking and list reads with a count, detail and line reads with
 * their batch and serial lines, line counting and serial or batch edits, delivery creation,
 * package listing, creation and deletion, weight units, reset and batch counts.
 */
using System.Collections.Generic;

namespace PrineVia.Core;

public interface IPicklistRepository : IRepository
{
    // picking
    Task<List<PickingListDto>> PicklistPickingListAsync(PicklistPickingListQuery query);
    
    // daten einlesen, listen, scans...
    Task<List<PicklistDto>> PicklistListAsync(PicklistListQuery query);
    /// <summary>
    /// Takes the same PicklistListQuery as PicklistListAsync, so one query object yields both the
    /// list and its count.
    /// </summary>
    Task<int> PicklistListCountAsync(PicklistListQuery query);

    Task<PicklistDetailDto> PicklistDetailAsync(PicklistDetailQuery query);

    // detail zu kl lesen
    Task<List<OrderItemDto>> PicklistLinesAsync(PicklistLinesQuery query);

    Task<PicklistItemDetailDto> PicklistItemDetailAsync(PicklistItemDetailQuery query);

    // Chargen zur Kommissionierliste
    Task<List<PicklistBatchLineDto>> PicklistBatchLinesAsync(PicklistBatchLinesQuery query);

    // Seriennummern zur Kommissionierliste
    Task<List<PicklistSerialLineDto>> PicklistSerialLinesAsync(PicklistSerialLinesQuery query);

    Task<PicklistLineCountResponse> OrderLineCount(PicklistLineCountCommand query);
    Task<PicklistLineCountAllResponse> OrderLineCountAll(PicklistLineCountAllCommand query);
    Task<PicklistLineRemoveSerialBatchResponse> OrderLineRemoveSerialBatch(PicklistLineRemoveSerialBatchCommand query);

    Task<PicklistSerialBatchEditResponse> OrderSerialBatchEdit(PicklistSerialBatchEditCommand query);

    Task<PicklistCreateResponse> CreateDelivery(PicklistCreateCommand query);

    /// <summary>
    /// GetPackages, GetOrderPackages, CreatePackage, DeletePackage and GetWeightUnits are
    /// synchronous; among the package members only GetPackageDetail returns a Task.
    /// </summary>
    List<PackageDto> GetPackages(PicklistPackagesQuery query);

    List<OrderPackageDto> GetOrderPackages(PicklistPackageListQuery query);

    Task<OrderPackageDto>  GetPackageDetail(PicklistPackageDetailQuery query);

    PicklistPackageCreateResponse CreatePackage(PicklistPackageCreateCommand query);

    PicklistPackageDeleteResponse DeletePackage(PicklistPackageDeleteCommand query);

    List<WeightUnitDto> GetWeightUnits();

    Task<PicklistResetResponse> PicklistReset(PicklistResetCommand query);

    Task<PicklistBatchCountResponse> PicklistBatchCount(PicklistBatchCountCommand query);
}
