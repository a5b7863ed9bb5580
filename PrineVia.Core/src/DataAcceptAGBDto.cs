namespace PrineVia.Core;

public class DataAcceptAGBDto : WizardBase
{
    /// <summary>
    /// Summary Page
    /// </summary>
    public bool IsTrial { get; set; }

    /// <summary>
    /// Boxes to ckeck
    /// </summary>
    public bool AcceptAGB { get; set; }
    public bool AcceptPartnerAGB { get; set; }
    public bool AcceptDataProtectionGuidelines { get; set; }
    public bool AcceptService { get; set; }
    public bool AnsweredTruthfully { get; set; }
}
