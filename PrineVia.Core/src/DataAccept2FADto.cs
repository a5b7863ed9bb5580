/*
 * Wizard step data recording whether the user accepted two-factor authentication.
 */
namespace PrineVia.Core;

public class DataAccept2FADto : WizardBase
{
    public bool Accept2FA { get; set; }
}
