/*
 * Has no own fields; the inherited previous and next steps are its content.
 */
namespace PrineVia.Core;

public class DataFinishUpdateDto : WizardBase
{
}
