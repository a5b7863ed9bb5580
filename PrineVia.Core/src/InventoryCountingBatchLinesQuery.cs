/*
 * Requests the batch lines of one counting-document line, identified by document entry and line
 * number, and receives them as a list.
 */
namespace PrineVia.Core
{
	public class InventoryCountingBatchLinesQuery : QueryBase
	{
		public const string Route = "api/Inventory/CountingBatchLines";

		public override string ApiRoute => Route;

		public int DocEntry { get; set; }
		public int LineNum { get; set; }

		public static InventoryCountingBatchLinesQuery Create(int docEntry, int lineNum)
		{
			return new InventoryCountingBatchLinesQuery
			{
				DocEntry = docEntry,
				LineNum = lineNum,
			};
		}
	}

	public class InventoryCountingBatchLinesResponse : ListResponse<CountingBatchLineDto>
	{
	}

}
