/*
 * Empty subclass whose only content is the inherited pair of wizard steps.
 */
namespace PrineVia.Core;

public class DataUpgradeToLiveInfoDto : WizardBase
{
}
