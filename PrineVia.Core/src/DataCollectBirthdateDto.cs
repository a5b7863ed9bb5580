/*
 * Wizard step data for a birthdate, which defaults to January 1st of the year twenty years before
 * the current one.
 */
namespace PrineVia.Core;

public class DataCollectBirthdateDto : WizardBase
{
    public DateTime Birthdate { get; set; } = new(DateTime.Now.Year - 20, 1, 1);
}
