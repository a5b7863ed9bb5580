/*
 * Declares no members of its own, so only the inherited wizard steps are sent.
 */
namespace PrineVia.Core;

public class DataFinishDemoOnBoardingDto : WizardBase
{
}
