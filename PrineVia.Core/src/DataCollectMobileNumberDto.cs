/*
 * Wizard step data holding a mobile number, its verification code and a device push token.
 */
namespace PrineVia.Core;

public class DataCollectMobileNumberDto : WizardBase
{
    public string? MobileNumber { get; set; }
    public string? VerificationCode { get; set; }
    public string? DevicePushToken { get; set; }
}
