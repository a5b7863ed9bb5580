namespace PrineVia.Core;

public class DataCollectCountryOfResidenceDto : WizardBase
{
    /// <summary>
    /// Countrycode iso 3166-1 alpha-2
    /// </summary>
    public string CountryOfResidence { get; set; } = string.Empty;
}
