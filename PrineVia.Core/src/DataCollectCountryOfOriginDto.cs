namespace PrineVia.Core;

public class DataCollectCountryOfOriginDto : WizardBase
{
    /// <summary>
    /// Countrycode iso 3166-1 alpha-2
    /// </summary>
    public string? CountryOfOrigin { get; set; }

    /// <summary>
    /// Collect more countries of origin (for upgrades)
    /// </summary>
    public bool HasMore { get; set; }
}
