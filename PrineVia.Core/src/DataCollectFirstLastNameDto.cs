/*
 * Wizard step data holding the first name, last name and gender.
 */
namespace PrineVia.Core;

public class DataCollectFirstLastNameDto : WizardBase
{
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public Genders Gender { get; set; }
}
