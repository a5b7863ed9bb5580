/*
 * Requests the serial-number lines of one counting-document line, keyed by document entry and line
 * number, mirroring the batch-line query but returning serial DTOs.
 */
namespace PrineVia.Core
{
	public class InventoryCountingSerialLinesQuery : QueryBase
	{
		public const string Route = "api/Inventory/CountingSerialLines";

		public override string ApiRoute => Route;

		public int DocEntry { get; set; }
		public int LineNum { get; set; }


		public static InventoryCountingSerialLinesQuery Create(int docEntry, int lineNum)
		{
			return new InventoryCountingSerialLinesQuery
			{
				DocEntry = docEntry,
				LineNum = lineNum,
			};
		}
	}

	public class InventoryCountingSerialLinesResponse : ListResponse<CountingSerialLineDto>
	{
	}

}
