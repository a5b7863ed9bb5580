using System.Runtime.Serialization;

namespace PrineVia.Core;

public enum AvailableToPromiseTypeEnum
{
    Inbound,
    Outbound,
}

/// <summary>
/// Undefined is 0, so an unset mode stays apart from Print.
/// </summary>
public enum BatchPrintModeEnum
{
    Undefined,
    Print,
    PDF,
    Email
}

/// <summary>
/// The EnumMember letters are the wire values when the enum is written as a string. Reordering
/// members changes only the numeric values.
/// </summary>
public enum BatchStatusEnum
{
    [EnumMember(Value = "N")]
    Freigegeben,
    [EnumMember(Value = "L")]
    ZugriffNichtMoeglich,
    [EnumMember(Value = "S")]
    Gesperrt,
    [EnumMember(Value = "F")]
    NichtVorhanden
}

/// <summary>
/// Item is pinned to 5, which equals its implicit position. Later members count on from it, so
/// PurchaseOrder is 6 and PriceUnit 18.
/// </summary>
public enum BlpSyncObjects
{
    /// <summary>
    /// Alle Objekte synchronisieren (Default)
    /// </summary>
    All,

    /// <summary>
    /// Mehrwertsteuergruppen
    /// </summary>
    VatGroup,

    /// <summary>
    /// Währungen ins SAP Business One übernehmen
    /// </summary>
    Currency,

    /// <summary>
    /// SAP Projekte ins SAP Business One übernehmen
    /// </summary>
    Project,

    /// <summary>
    /// Geschäftspartner ins SAP Business One übernehmen
    /// </summary>
    BusinessPartner,

    /// <summary>
    /// Darabankartikel/Güter/Artikelstamm ins SAP Business One übernehmen
    /// </summary>
    Item = 5,

    /// <summary>
    /// Erhaltenen Bestellungen in die SAP Business One übernehmen
    /// </summary>
    PurchaseOrder,

    /// <summary>
    /// Wareneingänge in SAP Business One übernehmen
    /// </summary>
    GoodsReceipt,

    /// <summary>
    /// Einkaufsrechnung aus dem DMS ins SAP Business One übernehmen
    /// </summary>
    PurchaseInvoice,

    /// <summary>
    /// Liste der Länder
    /// </summary>
    Country,

    /// <summary>
    /// Mitarbeiter
    /// </summary>
    Employee,

    /// <summary>
    /// Kosteenstelle
    /// </summary>
    Costcenter,

    /// <summary>
    /// Zahlungsbedingungen
    /// </summary>
    PaymentCondition,

    /// <summary>
    /// Unit of Measurement
    /// </summary>
    Unit,

    /// <summary>
    /// Hauptbuch
    /// </summary>
    LedgerAccount,

    /// <summary>
    /// Liste der Incoterms von SAP
    /// </summary>
    Incoterms,

    /// <summary>
    /// Abweichende Mengeneinheiten von SAP holen
    /// </summary>
    UnitRatio,

    /// <summary>
    /// Varianten mit UpDownload
    /// </summary>
    ArticleVariations,

    /// <summary>
    /// Abweichende Preiseinheiten von SAP holen
    /// </summary>
    PriceUnit
}

/// <summary>
/// Values are explicit and skip 1. Casting 1 gives no defined member, and Enum.IsDefined returns
/// false for it.
/// </summary>
public enum CountMode
{
    /// <summary>
    /// Add empty base units to counter
    /// </summary>
    Add = 0,

    /// <summary>
    /// Update existing counter
    /// </summary>
    Update = 2,
    CountInMultipleSteps = Add,
    NotCompletedOrder = Add,
    Regular = Add,
    Single = Add,
    CountAtOnce = Update,
    Order = Update
}

public enum CountTypeEnum
{
    Undefined,
    Single,
    Multiple
}

public enum CounteTypeEnum
{
    Undefined,
    Individual,
    Team
}

public enum DataServiceType
{
    CksFile,

    CksApi,

    WinDream,

    File
}

/// <summary>
/// The members from Inserted to NothingDone run 0 to 5 while Error is pinned to 9. Members added
/// after NothingDone take 6 onward without moving Error.
/// </summary>
public enum DatabaseResultValue
{
    Inserted,
    Updated,
    Deleted,
    Exists,
    NotExists,
    NothingDone,
    Error = 9
}

public enum Direction
{
    Inbound,
    Outbound,
    Internal,
    Transfer
}

public enum DocTypeTypeEnum
{
    Order,
    PurchaseOrder,
    Production
}

public enum DocumentStorageEnum
{
    None,
    Docuvita,
    Attachments,
    Customised
}

/// <summary>
/// All possible document types
/// </summary>
public enum DocumentTypeEnum
{
    /// <summary>
    /// UNKNOWN is 0, so default and unset values fall here.
    /// </summary>
    UNKNOWN,
    INVOICE,
    CREDIT_VOUCHER,
    DELIVERY_SLIP,
    ORDER_SLIP,
    PAYMENT_SLIP,
    RECEIPT,
    EMAIL_TYPE,
    COST_SUMMARY,
    PROFORMA_INVOICE,
    ORDER_CONFIRMATION,
    INVOICE_CORRECTION,
    PURCHASE_ORDER
}

public enum PrineviaScopeEnum
{
    Core,
    PrineVia,
    MonitoringConfigIn,
    MonitoringConfigOut,
    EdiConfigMessageType,
    EdiConfigPartner,
    EdiConfigLogistikPartner,
    Lohn,
    EdiConfigFolder,
    Seltetec,
    UserField,
    DMS,
    Modul,
    BLP,
    MobileLogistics
}

/// <summary>
/// Numbered by position from Undefined at 0. Inserting a partner mid-list renumbers every stored
/// integer after it.
/// </summary>
public enum EdiPartnerEnum {
	Undefined,
	Coop,
	Contadis,
	Kiosk,
	Divers,
	Säuberli,
	Weber,
	Margot,
	Prodega,
	Spar,
	TopCC,
	CoopProntoShop,
	Lekkerland,
	Volg,
	Migrolino,
	Migros,
	Hornbach,
	Pistor,
	Landi,
	Agrifarma,
	Transgourmet,
	SBB,
	MigrosDG,
    Amazon,
    Futterhaus,
    Gmür,
    Digitec,
    Hiwa
}

/// <summary>
/// Starts at 1, so default(EdiTypeEnum), which is 0, matches no member.
/// </summary>
public enum EdiTypeEnum
{
    XML = 1,
    EDIFACT = 2
}

public enum EnumProduktionsStatus {
	Alle,
	Eingeplant,
	Freigegeben,
	Umbuchung
}

public enum EnvironmentEnum
{
    IsDevelopment,
    IsStaging,
    IsProduction
}

/// <summary>
/// Specifies exported folders.
/// </summary>
public enum ExportPathEnum
{
    LorneDex = 0,
    Coresystems = 1
}

/// <summary>
/// Specifies font styles
/// </summary>
public enum FontStyles
{
    /// <summary>
    /// Each value is a distinct power of two, so styles combine by bitwise OR. For example, Bold |
    /// Underline = 5.
    /// </summary>
    Plain   = 0,
    Bold = 1,
    Italic = 2,
    Underline = 4,
    StrikeOut = 8,
    Shadow = 16,
    Condense = 32,
    Extend = 64,
}

public enum ForceAppUpdates {
	No,
	Should,
	Must
}

public enum Genders
{
    Unknown,
    Male,
    Female
}

public enum GoodsDistributionStrategyEnum {
	None,
	FIFO,
	FEFO,
	LIFO,
	OriginOnly,
	OnlyRootDataFromSap,
	Invalid
}

public enum GoodsReceiptsMode {
	All,
	Unmodified,
	Treated,
	doNotComplete,
	Cancel,
	Add,
	Picklist,
	OpenGoodsReceipts,
	doAll = All,
	AllRows = All,
	OpenRows = doNotComplete
}

public enum HanaHttpMethodEnum
{
    GET,
    POST,
    PATCH,
    DELETE
}
