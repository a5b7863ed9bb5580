/*
 * Adds no fields and carries only the inherited previous and next wizard steps.
 */
namespace PrineVia.Core;

public class DataFinishChangeEmailDto : WizardBase
{
}
