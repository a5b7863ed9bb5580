/*
 * Defines the LorneDexSAP license: connection settings for the identity and gateway servers and
 * the participant number, on/off flags for product modules, and per-module user counts for the
 * mobile app. Category and DisplayName group and label the properties for designers such as a
 * property grid, while XmlElement fixes how each value is stored. DoExtraValidation decides
 * validity from Type and ties single licenses to one database through UID. ToString renders a
 * fixed plain-text summary with checkbox markers and a masked gateway password.
 */
using System.ComponentModel;
using System.Xml.Serialization;
namespace PrineVia.Global;
/// <summary>
/// License record for LorneDexSAP. Every stored value goes through its XmlElement name, so renaming
/// a property keeps existing license files readable, but changing an element name does not.
/// </summary>
public class LorneDexSAPLicense : LicenseEntity
{
    [DisplayName("ZALRARIA Teilnehmer Nr.")]
    [Category("General")]
    [XmlElement("ParticipantId")]
    [ShowInLicenseInfo(true, "ParticipantId", ShowInLicenseInfoAttribute.FormatType.String)]
    public string? ParticipantId { get; set; }

    /// <summary>
    /// XmlSerializer runs the constructor and initializers before it reads elements, so this
    /// default stays when the file has no AuthorizationUrl element.
    /// </summary>
    [DisplayName("Identity Server")]
    [Category("General")]
    [XmlElement("AuthorizationUrl")]
    [ShowInLicenseInfo(true, "AuthorizationUrl", ShowInLicenseInfoAttribute.FormatType.String)]
    public string? AuthorizationUrl { get; set; } = "https://auth.licensing.example";

    /// <summary>
    /// Like GatewayPassword, its ShowInLicenseInfo flag is false, and ToString leaves it out of the
    /// summary.
    /// </summary>
    [DisplayName("Identity Server - Api Secret")]
    [Category("General")]
    [XmlElement("AuthorizationApiSecret")]
    [ShowInLicenseInfo(false, "AuthorizationApiSecret", ShowInLicenseInfoAttribute.FormatType.String)]
    public string? AuthorizationApiSecret { get; set; } = "<AUTHORIZATION_API_SECRET>";

    [DisplayName("Gateway Server")]
    [Category("General")]
    [XmlElement("GatewayHostUrl")]
    [ShowInLicenseInfo(true, "GatewayHostUrl", ShowInLicenseInfoAttribute.FormatType.String)]
    public string? GatewayHostUrl { get; set; } = "https://gateway.licensing.example";

    /// <summary>
    /// ToString prints only whether this is set, never the value.
    /// </summary>
    [DisplayName("Gateway Password")]
    [Category("General")]
    [XmlElement("GatewayPassword")]
    [ShowInLicenseInfo(false, "GatewayPassword", ShowInLicenseInfoAttribute.FormatType.String)]
    public string? GatewayPassword { get; set; }

    /// <summary>
    /// The Core flags are plain booleans that ToString shows as [X] when true and [  ] when false.
    /// </summary>
    [DisplayName("PrineVia - LorneDex Integration Framework")]
    [Category("Core")]
    [XmlElement("PrineVia")]
    [ShowInLicenseInfo(true, "PrineVia", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnablePrineVia { get; set; }

    [DisplayName("DUmonitoring - Echtzeitmonitoring")]
    [Category("Core")]
    [XmlElement("DUmonitoring")]
    [ShowInLicenseInfo(true, "DUmonitoring", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableMonitoring { get; set; }

    [DisplayName("DUpickpack - Kommissionieren & Packen")]
    [Category("Core")]
    [XmlElement("DUpickpack")]
    [ShowInLicenseInfo(true, "DUpickpack", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnablePickPack { get; set; }

    [DisplayName("DUproduction - Produktion")]
    [Category("Core")]
    [XmlElement("DUproduction")]
    [ShowInLicenseInfo(true, "DUproduction", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableProduction { get; set; }

    [DisplayName("DUebilling - E-Rechnungen postfinance")]
    [Category("Core")]
    [XmlElement("DUebilling")]
    [ShowInLicenseInfo(true, "DUebilling", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableEbilling { get; set; }



    /// <summary>
    /// The DUmod counts below are stored separately from this flag, so ToString prints each count
    /// even when this flag is false.
    /// </summary>
    [DisplayName("DUmobile - LorneDex Mobile App")]
    [Category("Mobile App")]
    [XmlElement("DUmobile")]
    [ShowInLicenseInfo(true, "DUmobile", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableDUmobile { get; set; }

    /// <summary>
    /// Number of mobile-app users for this module; it reads as 0 when the element is missing, the
    /// int default.
    /// </summary>
    [DisplayName("User - Wareneingang")]
    [Category("Mobile App")]
    [XmlElement("DUmod_GoodsReceipt")]
    [ShowInLicenseInfo(true, "DUmod_GoodsReceipt", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUmod_GoodsReceipt { get; set; }

    [DisplayName("User - Inventur")]
    [Category("Mobile App")]
    [XmlElement("DUmod_StockCounting")]
    [ShowInLicenseInfo(true, "DUmod_StockCounting", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUmod_StockCounting { get; set; }

    /// <summary>
    /// The element is spelled DUMod while the property is DUmod; XML names are case-sensitive, so
    /// files must use the element spelling.
    /// </summary>
    [DisplayName("User - Rüsten")]
    [Category("Mobile App")]
    [XmlElement("DUMod_StockPicklist")]
    [ShowInLicenseInfo(true, "DUMod_StockPicklist", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUmod_StockPicklist { get; set; }

    [DisplayName("User - Lagerumbuchung")]
    [Category("Mobile App")]
    [XmlElement("DUMod_StockRearrangement")]
    [ShowInLicenseInfo(true, "DUMod_StockRearrangement", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_StockRearrangement { get; set; }

    [DisplayName("User - Kommissionieren")]
    [Category("Mobile App")]
    [XmlElement("DUMod_StockPacklist")]
    [ShowInLicenseInfo(true, "DUMod_StockPacklist", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUmod_StockPacklist { get; set; }

    [DisplayName("User - Zeiterfassung")]
    [Category("Mobile App")]
    [XmlElement("DUMod_TimeAttendance")]
    [ShowInLicenseInfo(true, "DUMod_TimeAttendance", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_TimeAttendance { get; set; }

    [DisplayName("User - Auftragsbearbeitung")]
    [Category("Mobile App")]
    [XmlElement("DUMod_SalesOrder")]
    [ShowInLicenseInfo(true, "DUMod_SalesOrder", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_SalesOrder { get; set; }

    [DisplayName("User - Verkaufsretoure")]
    [Category("Mobile App")]
    [XmlElement("DUMod_SalesReturn")]
    [ShowInLicenseInfo(true, "DUMod_SalesReturn", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_SalesReturn { get; set; }

    [DisplayName("User - Produktionsbearbeitung")]
    [Category("Mobile App")]
    [XmlElement("DUMod_ProdOrder")]
    [ShowInLicenseInfo(true, "DUMod_ProdOrder", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_ProdOrder { get; set; }

    [DisplayName("User - Servicebearbeitung")]
    [Category("Mobile App")]
    [XmlElement("DUMod_ServiceCall")]
    [ShowInLicenseInfo(true, "DUMod_ServiceCall", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_ServiceCall { get; set; }

    [DisplayName("User - Transport")]
    [Category("Mobile App")]
    [XmlElement("DUMod_Transport")]
    [ShowInLicenseInfo(true, "DUMod_Transport", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_Transport { get; set; }

    [DisplayName("User - Kanban")]
    [Category("Mobile App")]
    [XmlElement("DUMod_Kanban")]
    [ShowInLicenseInfo(true, "DUMod_Kanban", ShowInLicenseInfoAttribute.FormatType.String)]
    public int DUMod_Kanban { get; set; }

    [DisplayName("Dms - Document Management System")]
    [Category("Third party")]
    [XmlElement("Dms")]
    [ShowInLicenseInfo(true, "Dms", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableDms { get; set; }

    [DisplayName("Scan &amp; Attach")]
    [Category("Scan and Attach")]
    [XmlElement("DUscanandattach")]
    [ShowInLicenseInfo(true, "DUscanandattach", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableScanAndAttach { get; set; }

    [DisplayName("Scan &amp; Attach Premium")]
    [Category("Scan and Attach")]
    [XmlElement("DUscanandattach_premium")]
    [ShowInLicenseInfo(true, "DUscanandattach_premium", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableScanAndAttachPremium { get; set; }

    [DisplayName("PrineVia - Webshop")]
    [Category("Core")]
    [XmlElement("Webshop")]
    [ShowInLicenseInfo(true, "PrineVia", ShowInLicenseInfoAttribute.FormatType.String)]
    public bool EnableWebshop { get; set; }

    /// <summary>
    /// AppName is not read back from XML, so this parameterless constructor, which XmlSerializer
    /// calls on load, is what sets it on every instance.
    /// </summary>
    public LorneDexSAPLicense()
    {
        AppName = "LorneDexSAP";
    }

    /// <summary>
    /// validationMsg stays empty whenever the result is VALID and is filled only on rejection.
    /// </summary>
    public override LicenseStatus DoExtraValidation(string databaseName, out string validationMsg)
    {
        validationMsg = string.Empty;

        switch (Type)
        {
            case LicenseTypes.Single:
                // The stored UID must match, ordinally and case-sensitively, what
                // LicenseHandler.GenerateUID derives from AppName and the given database name. A
                // license issued for database A therefore fails on database B whenever the two
                // generated UIDs differ.
                if (UID == LicenseHandler.GenerateUID(AppName, databaseName))
                {
                    return LicenseStatus.VALID;
                }
                else
                {
                    validationMsg = "The license is NOT for this copy!";
                    return LicenseStatus.INVALID;
                }
            // Volume licenses skip the UID check and are valid for any database name.
            case LicenseTypes.Volume:
                return LicenseStatus.VALID;
            // Every other Type value, including an undefined number set in code, is rejected with
            // a generic message.
            default:
                validationMsg = "Invalid license";
                return LicenseStatus.INVALID;
        }
    }

    public override string ToString()
    {
        // Each flag becomes a checkbox marker for the summary text below.
        var x = EnablePrineVia ? "[X]" : "[  ]";
        var d = EnableDUmobile ? "[X]" : "[  ]";
        var p = EnableDms ? "[X]" : "[  ]";
        var s = EnableScanAndAttach ? "[X]" : "[  ]";
        var t = EnableScanAndAttachPremium ? "[X]" : "[  ]";
        var v = EnableMonitoring ? "[X]" : "[  ]";
        var w = EnablePickPack ? "[X]" : "[  ]";
        var y = EnableProduction ? "[X]" : "[  ]";
        var z = EnableEbilling ? "[X]" : "[  ]";

        // Null and empty both read as not set; any other value becomes a fixed mask, so the length
        // of the password is not shown either.
        var passwordString = string.IsNullOrEmpty(GatewayPassword) ? "( not set )" : "**************";

        // In this verbatim interpolated string the line breaks and leading spaces are part of the
        // output. CreateDateTime and the counts use the current culture, and a null participant or
        // URL appears as empty text.
        return $@"Erstellungsdatum: {CreateDateTime}
ZALRARIA Teilnehmer Nr.: {ParticipantId}
Identity Server: {AuthorizationUrl}
Gateway Server: {GatewayHostUrl}
Gateway Password: {passwordString}

{x}   PrineVia - LorneDex Integration Framework
{v}   DUmonitoring - Echtzeitmonitoring
{w}   DUpickpack - Kommissionieren & Packen
{y}   DUproduction - Produktion

{z}   DUebilling - E-Rechnungen postfinance

{d}   DUmobile - LorneDex Mobile App
        {DUmod_GoodsReceipt} User > Wareneingang
        {DUmod_StockCounting} User > Inventur
        {DUmod_StockPicklist} User > Rüsten
        {DUMod_StockRearrangement} User > Lagerumbuchung
        {DUmod_StockPacklist} User > Kommissionieren
        {DUMod_TimeAttendance} User > Zeiterfassung
        {DUMod_SalesOrder} User > Auftragsbearbeitung
        {DUMod_SalesReturn} User > Verkaufsretoure
        {DUMod_ProdOrder} User > Produktionsbearbeitung
        {DUMod_ServiceCall} User > Servicebearbeitung
        {DUMod_Transport} User > Transport
        {DUMod_Kanban} User > Kanban

{p}   DMS - Document Management System
{s}   Scan & Attach
{t}   Scan & Attach Premium

";
    }
}
