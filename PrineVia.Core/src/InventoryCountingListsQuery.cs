/*
 * Requests counting lists without any filter parameters; Create takes no arguments and sets
 * nothing, so it matches plain construction.
 */
namespace PrineVia.Core
{
	public class InventoryCountingListsQuery : QueryBase
	{
		public const string Route = "api/Inventory/CountingLists";

		public override string ApiRoute => Route;

		public static InventoryCountingListsQuery Create()
		{
			return new InventoryCountingListsQuery
			{
			};
		}
	}

	public class InventoryCountingListsResponse : ListResponse<CountingListDto>
	{
	}

}
