/*
 * Describes a bin-location lookup in one warehouse, optionally narrowed by item and search text,
 * along with its list response.
 */
namespace PrineVia.Core
{
	public class BinLocationQuery : QueryBase
	{

		public const string Route = "api/Inventory/BinLocation";

		public override string ApiRoute => Route;

		public string WarehouseCode { get; set; }

		public static BinLocationQuery Create(string warehouseCode, string itemCode = "", string searchString = "")
		{
			return new BinLocationQuery
			{
				WarehouseCode = warehouseCode,
				ItemCode = itemCode,
				SearchString = searchString
			};
		}

		/// <summary>
		/// Defaults to empty rather than null, so an unset filter is sent as an empty string.
		/// </summary>
		public string ItemCode { get; set; } = "";
		public string SearchString { get; set; } = "";
	}

	public class BinLocationResponse : ListResponse<BinLocationDto>
	{
	}

}
