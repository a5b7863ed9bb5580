/*
 * Adds the default bin and detail lists to the short item data. The lists are not initialized and
 * stay null when absent.
 */
namespace PrineVia.Core;

public class ItemDetailDto : ItemDetailShortDto
{
    /// <summary>
    /// -1 marks that no default bin is set, as opposed to a real bin id.
    /// </summary>
    public int DefaultBinAbs { get; set; } = -1;
    public string DefaultBinCode { get; set; }
    public List<ItemTransactionDto> Transactions { get; set; }
    public List<ItemBatchNumberDetail> BatchNumbers { get; set; }
    public List<ItemSerialNumberDetail> SerialNumbers { get; set; }
    public List<ItemAtrDto> AvailableToPromises { get; set; }
}
