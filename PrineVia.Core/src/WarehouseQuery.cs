/*
 * Requests warehouses as a list; ShowInactive stays false unless the caller passes true to Create
 * or sets it.
 */
namespace PrineVia.Core
{
	public class WarehouseQuery : QueryBase
	{

		public const string Route = "api/Inventory/Warehouse";

		public override string ApiRoute => Route;

		public bool ShowInactive { get; set; }

		public static WarehouseQuery Create(bool showInactive = false)
		{
			return new WarehouseQuery
			{
				ShowInactive = showInactive,
			};
		}
	}

	public class WarehouseResponse : ListResponse<WarehouseDto>
	{
	}

}
