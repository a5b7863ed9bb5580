namespace PrineVia.Core;

public enum ManagementMethodEnum
{
    None = 0,
    Batch = 1,
    Serial = 2,
}
