/*
 * Holds a profile's mobile number and email, with the number also exposed through
 * Utils.FormatePhoneNumber.
 */
namespace PrineVia.Core;

/// <summary>
/// Profile contact information
/// </summary>
public class ProfileContactOverviewDto
{
    public string? Mobile { get; set; } = null!;
    public string MobileFormated => Utils.FormatePhoneNumber(Mobile);
    public string? Email { get; set; } = null!;
}
