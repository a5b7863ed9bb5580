/*
 * Fetches the detail record of one counting list, selected only by its document entry, as a
 * single-value response.
 */
namespace PrineVia.Core
{
	public class InventoryCountingListDetailQuery : QueryBase
	{
		public const string Route = "api/Inventory/CountingListDetail";

		public override string ApiRoute => Route;

		public int DocEntry { get; set; }

		public static InventoryCountingListDetailQuery Create(int docEntry)
		{
			return new InventoryCountingListDetailQuery
			{
				DocEntry = docEntry
			};
		}
	}

	public class InventoryCountingListDetailResponse : SingleResponse<CountingListDetailDto>
	{
	}

}
