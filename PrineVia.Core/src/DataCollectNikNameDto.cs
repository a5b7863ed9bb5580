/*
 * Wizard step data holding the nickname the user entered.
 */
namespace PrineVia.Core;

public class DataCollectNikNameDto : WizardBase
{
    public string? NikName { get; set; }
}
