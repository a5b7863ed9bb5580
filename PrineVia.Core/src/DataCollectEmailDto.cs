/*
 * Wizard step data holding an email address and its verification code.
 */
namespace PrineVia.Core;

public class DataCollectEmailDto : WizardBase
{
    public string? Email { get; set; }
    public string? VerificationCode { get; set; }
}
