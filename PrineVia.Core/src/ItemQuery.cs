/*
 * Describes an item lookup by code that carries an optional warehouse, an
 * available-serial-and-batch flag and a goods distribution strategy.
 */
namespace PrineVia.Core
{
	public class ItemQuery : QueryBase
	{
		public const string Route = "api/Item/ItemByCode";

		public override string ApiRoute => Route;

		public string ItemCode { get; set; }
		public string Warehouse { get; set; } = "";
		public bool OnlyAvailableSerialBatch {get; set; }
		public GoodsDistributionStrategyEnum GoodsDistributionStrategy { get; set; }

		/// <summary>
		/// Every optional argument defaults to a neutral value: false, None and an empty warehouse,
		/// which matches the property default.
		/// </summary>
		public static ItemQuery Create(string itemCode, bool onlyAvailableSerialBatch = false, GoodsDistributionStrategyEnum goodsDistributionStrategy = GoodsDistributionStrategyEnum.None, string warehouse = "")
		{
			return new ItemQuery
			{
				ItemCode = itemCode,
				OnlyAvailableSerialBatch = onlyAvailableSerialBatch,
				GoodsDistributionStrategy = goodsDistributionStrategy,
				Warehouse = warehouse
			};
		}
	}

}
