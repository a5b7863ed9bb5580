/*
 * Declares no members and carries only the wizard steps it inherits.
 */
namespace PrineVia.Core;

public class DataFinishUpgradeDto : WizardBase
{
}
