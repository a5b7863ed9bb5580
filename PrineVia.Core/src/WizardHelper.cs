namespace PrineVia.Core;

public class WizardStartDto
{
    /// <summary>
    /// Next wizard step
    /// </summary>
    public WizardSteps Step { get; set; }

    /// <summary>
    /// Wizard session Id
    /// </summary>
    public string? WizardId { get; set; }
}

public class VerificationCodeResponseDto
{
    public DisplayAlertDto Message { get; set; } = new();

    /// <summary>
    /// Number of seconds until new try is allowed
    /// 0 - OK
    /// </summary>
    public int WaitSeconds { get; set; }

    public bool Success => WaitSeconds == 0;
}

public class WizardBase
{
    public WizardSteps PreviousStep { get; set; }
    public WizardSteps NextStep { get; set; }
}

public class WizardSaveDataDto : WizardBase
{
    public DisplayAlertDto Message { get; set; } = new();
    public bool Success => NextStep != WizardSteps.None && !Message.Lines.Any();
}
