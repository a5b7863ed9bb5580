/*
 * Wizard step data holding the password entered in this step.
 */
namespace PrineVia.Core;

public class DataCollectPasswordDto : WizardBase
{
    public string? Password { get; set; }
}
