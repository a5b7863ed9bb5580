/*
 * Asks whether an item in a warehouse already sits on a counting list; the response holds the
 * existing line if one is found.
 */
namespace PrineVia.Core
{
	public class InventoryCheckIfItemAlreadyInCountingListQuery : QueryBase
	{
		public const string Route = "api/Inventory/CheckIfItemAlreadyInCountingList";

		public override string ApiRoute => Route;

		public string ItemCode { get; set; }
		public string WareHouse { get; set; }


		public static InventoryCheckIfItemAlreadyInCountingListQuery Create(string itemCode, string wareHouse)
		{
			return new InventoryCheckIfItemAlreadyInCountingListQuery
			{
				ItemCode = itemCode,
				WareHouse = wareHouse
			};
		}
	}

	public class InventoryCheckIfItemAlreadyInCountingListResponse : SingleResponse<ExistingCountingLine>
	{
		/// <summary>
		/// True exactly when a line came back, since a null Value means no match.
		/// </summary>
		public bool IsInCountingList => Value != null;
	}

}
