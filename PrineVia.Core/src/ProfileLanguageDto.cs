using PrineVia.Global;

namespace PrineVia.Core;

/// <summary>
/// User preference for Language of the client UI
/// </summary>
public class ProfileLanguageDto
{
    public UiLanguages Language { get; set; }
}
