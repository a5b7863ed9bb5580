/*
 * Fetches daily currency rates against CHF from a JSON service, stepping back one day at a time
 * while a date yields no data, then converts the quoted rates of the requested codes to a rate per
 * single unit.
 */
using Flurl;
using Flurl.Http;
using System.Globalization;

namespace PrineVia.Global
{
  public static class Misc
  {
    public static string ExchangeRatesHost { get; set; } = "http://www.backend-rates.bazg.admin.ch";

    public static async Task<List<ExchangeRateDto>> GetExchanceRates(DateTime date, string codes = "EUR;USD")
    {
      // Adding 12 hours moves any time from noon onward to the next calendar day before the date
      // is formatted as yyyyMMdd.
      date = date.AddHours(12);

      var rates = new List<ExchangeRateDto>();
      var count = 0;
      var host = ExchangeRatesHost;

      var res = await host
        .AppendPathSegment("daily")
        .SetQueryParam("d", date.ToString("yyyyMMdd"))
        .GetAsync()
        .ReceiveJson<List<ExchangeRateModel>>();

      // Up to 10 earlier days are tried, so at most 11 requests are made.
      while ((res == null || res.Count == 0) && count < 10)
      {
        date = date.Subtract(TimeSpan.FromDays(1));

        res = await host
          .AppendPathSegment("daily")
          .SetQueryParam("d", date.ToString("yyyyMMdd"))
          .GetAsync()
          .ReceiveJson<List<ExchangeRateModel>>();

        count += 1;
      }

      if (res == null) { return rates; }

      foreach (var rateModel in res)
      {
        var code = rateModel.currencyCode.ToUpper();
        // codes is matched as a substring, so "EUR;USD" accepts EUR and USD.
        if (codes.Contains(code))
        {
          // The code suffix is stripped to get the unit size: "100 XYZ" gives 100, so a rate of
          // "0.65" becomes 0.0065. An unparsable value counts as 1.
          if (!double.TryParse(rateModel.currencyValue.Replace(" " + code, ""), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var unitAmount)) { unitAmount = 1; }
          rates.Add(new ExchangeRateDto
          {
            Base = "CHF",
            Market = code,
            Value = double.Parse(rateModel.rate, CultureInfo.InvariantCulture) / unitAmount
          });
        }
      }

      return rates;
    }
  }
}
