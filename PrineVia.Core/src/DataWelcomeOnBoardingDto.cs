namespace PrineVia.Core;

public class DataWelcomeOnBoardingDto : WizardBase
{
    /// <summary>
    /// true = full onboarding
    /// false = short onboarding, only droid accepted
    /// (e.g. after update or upgrade)
    /// </summary>
    public bool FullOnBoarding { get; set; }
}
