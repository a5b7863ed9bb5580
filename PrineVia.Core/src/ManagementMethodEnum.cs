/*
 * Only three values exist; the aliases share them, so Classic == Ident == None and ByBatches ==
 * Batch.
 */
namespace PrineVia.Core;

public enum ManagementMethodEnum
{
    None = 0,
    Batch = 1,
    Serial = 2,
    Classic = None,
    Ident = None,
    BatchNumber = Batch,
    ByBatches = Batch,
    SerialNumber = Serial,
    BySerialNumbers = Serial,
}
