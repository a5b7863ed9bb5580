/*
 * Describes one tenant account the user may work in: its state flags, type and stage, UI language,
 * branding URLs, SAP login data and navigation-bar colour strings, plus its company policies. Two
 * computed properties turn the hex strings into colours for binding. TenantMenuDtoExt wraps one
 * configuration with the title, subtitle and icon for a menu entry.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Global;

namespace Logistics.Models;

/// <summary>
/// One tenant the user may work in, with its colours and company policies.
/// </summary>
public class UserConfigurationDtoExt(ITranslator translator) : BaseDtoExt(translator)
{
    public string AccountId { get; set; }
    public int TenantId { get; set; }
    public bool Active { get; set; }
    public bool Locked { get; set; }
    public AccountTypes AccountType { get; set; }
    public AccountStages Stage { get; set; }
    public UiLanguages UiLanguage { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Host { get; set; }
    public string Access { get; set; }
    public string Subscriptions { get; set; }
    public string LogoUrl { get; set; }
    public string SplashUrl { get; set; }
    public DateTime Created { get; set; }
    public DateTime? Modified { get; set; }
    public string SapUserName { get; set; }
    public string SapDatabase { get; set; }
    public string NavBarColorHex { get; set; }
    public string NavBarTextAccentColorHex { get; set; }
    public string NavBarTextColorHex { get; set; }
    public CompanyPoliciesExt CompanyPolicies { get; set; }

    /// <summary>
    /// Parsed again on every read; a string Color.TryParse accepts, such as "#1A2B3C", gives that
    /// colour, and one it rejects gives null instead of throwing.
    /// </summary>
    public Color NavBarColor => Color.TryParse(NavBarColorHex, out var c) ? c : null;
    public Color NavBarTextAccentColor => Color.TryParse(NavBarTextAccentColorHex, out var c) ? c : null;
}

/// <summary>
/// Not a BaseDtoExt and takes no translator; it only pairs display text and an icon with the
/// configuration the entry selects.
/// </summary>
public class TenantMenuDtoExt
{
    public string Title { get; set; }
    public string Subtitle { get; set; }
    public string Icon { get; set; }
    public UserConfigurationDtoExt Configuration { get; set; }
}
