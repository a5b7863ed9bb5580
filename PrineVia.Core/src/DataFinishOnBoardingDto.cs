/*
 * Adds nothing to WizardBase and transports just the previous and next steps.
 */
namespace PrineVia.Core;

public class DataFinishOnBoardingDto : WizardBase
{
}
