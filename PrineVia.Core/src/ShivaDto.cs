namespace PrineVia.Core;

/// <summary>
/// Collection of control values for da application
/// </summary>
public class ShivaDto
{
    /// <summary>
    /// Control value to guard against incompatible da and dmz monitors
    /// </summary>
    public string value { get; set; } = null!;
    public string PrineVia { get; set; } = null!;
    public string? Hint { get; set; }
    public string? MachineName { get; set; }
    public string? PrineViaUser { get; set; }
    public string SapServerName { get; set; } = null!;
    public int SapServerType { get; set; }
    public string SapCompanyDB { get; set; } = null!;
    public string? BasePath { get; set; }

    /// <summary>
    /// For debugging
    /// </summary>
    public override string? ToString()
    {
        return value;
    }
}
