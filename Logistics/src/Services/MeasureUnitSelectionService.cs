/*
 * Looks up an item's measure units through sapClient and picks one. No units gives null, a single
 * unit is returned without asking, and several are handed to the injected callback, whose choice
 * is mapped back onto the fetched list. Any fetch failure becomes an empty list, so selection then
 * returns null.
 */
using PrineVia.Core;
using System.Net;

namespace Logistics.Services
{
    public class MeasureUnitSelectionService
    {
        private FlurlSapClient sapClient;
        /// <summary>
        /// Invoked only when two or more units exist; returning null means nothing was chosen.
        /// </summary>
        private Func<ItemMeasureUnitDto[], Task<ItemMeasureUnitDto>> selectUnitCallback;

        public MeasureUnitSelectionService(FlurlSapClient flurlClientSap, Func<ItemMeasureUnitDto[], Task<ItemMeasureUnitDto>> selectUnitCallback)
        {
            sapClient = flurlClientSap;
            this.selectUnitCallback = selectUnitCallback;
        }

        public async Task<ItemMeasureUnitDto> GetAndSelectMeasureUnit(string itemCode)
        {
            List<ItemMeasureUnitDto> list = await FetchMeasureUnits(itemCode);
            List<ItemMeasureUnitDto> units = list;
            ItemMeasureUnitDto itemMeasureUnitDto = await SelectMeasureUnitInternal(units);
            return itemMeasureUnitDto;
        }

        public async Task<ItemMeasureUnitDto> SelectMeasureUnit(List<ItemMeasureUnitDto> units)
        {
            ItemMeasureUnitDto itemMeasureUnitDto = await SelectMeasureUnitInternal(units);
            return itemMeasureUnitDto;
        }

        public async Task<List<ItemMeasureUnitDto>> FetchMeasureUnits(string itemCode)
        {
            try
            {
                ItemMeasureUnitsQuery itemMeasureUnitsQuery = ItemMeasureUnitsQuery.Create(itemCode);
                // ConfigureAwait(false) lets the continuation run off the captured context.
                ItemMeasureUnitsResponse result = await sapClient.Call<ItemMeasureUnitsResponse>("api/Item/MeasureUnits", itemMeasureUnitsQuery, false, true).ConfigureAwait(continueOnCapturedContext: false);
                // A null result, a non-OK status, or null or empty Values all fall through to an
                // empty list, as does any exception below, so callers cannot tell failure from "no
                // units".
                if (result != null && result.ResponseStatus == HttpStatusCode.OK && result.Values != null && result.Values.Count > 0)
                {
                    return result.Values;
                }
                return new List<ItemMeasureUnitDto>();
            }
            catch
            {
                return new List<ItemMeasureUnitDto>();
            }
        }

        private async Task<ItemMeasureUnitDto> SelectMeasureUnitInternal(List<ItemMeasureUnitDto> units)
        {
            if (units.Count == 0)
            {
                return null;
            }

            if (units.Count == 1)
            {
                return units[0];
            }

            ItemMeasureUnitDto[] array = units.ToArray();
            ItemMeasureUnitDto itemMeasureUnitDto = await selectUnitCallback(array);
            ItemMeasureUnitDto itemMeasureUnitDto2 = itemMeasureUnitDto;
            if (itemMeasureUnitDto2 == null)
            {
                return null;
            }

            // Matches by UomEntry, so the result is the list's own instance; an unmatched choice
            // yields null.
            return units.FirstOrDefault((ItemMeasureUnitDto it) => it.UomEntry == itemMeasureUnitDto2.UomEntry);
        }
    }
}
