/*
 * Wizard step data recording whether the user confirmed answering truthfully.
 */
namespace PrineVia.Core;

public class DataCollectTruthFullyDto : WizardBase
{
    public bool AnsweredTruthfully { get; set; }
}
