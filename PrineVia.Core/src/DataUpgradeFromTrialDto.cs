/*
 * Adds no data beyond the previous and next steps from WizardBase.
 */
namespace PrineVia.Core;

public class DataUpgradeFromTrialDto : WizardBase
{
}
