/*
 * Adds no fields; only the inherited wizard step pair travels with it.
 */
namespace PrineVia.Core;

public class DataFinishChangeMobileNumberDto : WizardBase
{
}
