/*
 * Wizard step data for up to three further countries of origin, each optional and possibly left
 * null.
 */
namespace PrineVia.Core;

public class DataCollectMoreCountryOfOriginDto : WizardBase
{
    /// <summary>
    /// Countrycode iso 3166-1 alpha-2
    /// </summary>
    public string? CountryOfOrigin1 { get; set; }
    public string? CountryOfOrigin2 { get; set; }
    public string? CountryOfOrigin3 { get; set; }
}
