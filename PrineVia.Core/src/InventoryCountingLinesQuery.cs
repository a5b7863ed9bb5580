/*
 * Fetches all lines of one counting document under a given mode, returning a list of the same line
 * DTO that the single-line query uses.
 */
namespace PrineVia.Core
{
	public class InventoryCountingLinesQuery : QueryBase
	{
		public const string Route = "api/Inventory/CountingLines";

		public override string ApiRoute => Route;

		public int DocEntry { get; set; }
		public int Mode { get; set; }

		public static InventoryCountingLinesQuery Create(int docEntry, int mode)
		{
			return new InventoryCountingLinesQuery
			{
				DocEntry = docEntry,
				Mode = mode,
			};
		}
	}

	public class InventoryCountingLinesResponse : ListResponse<CountingLineDto>
	{
	}

}
