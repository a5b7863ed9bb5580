/*
 * Fetches a single counting line by document entry and line number under a given mode, returning
 * one line DTO.
 */
namespace PrineVia.Core
{
	public class InventoryCountingLineQuery : QueryBase
	{
		public const string Route = "api/Inventory/CountingLine";

		public override string ApiRoute => Route;

		public int DocEntry { get; set; }
		public int LineNum { get; set; }
		public int Mode { get; set; }
		/// <summary>
		/// Create never sets this, so it stays null unless assigned after construction.
		/// </summary>
		public string Barcode { get; set; }

		public static InventoryCountingLineQuery Create(int docEntry, int lineNum, int mode)
		{
			return new InventoryCountingLineQuery
			{
				DocEntry = docEntry,
				LineNum = lineNum,
				Mode = mode,
			};
		}
	}

	public class InventoryCountingLineResponse : SingleResponse<CountingLineDto>
	{
	}

}
