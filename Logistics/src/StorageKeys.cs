/*
 * Central string names under which the app stores values, so every reader and writer of a setting
 * uses the same key. The constants are internal, so only this assembly can refer to them.
 */
namespace Logistics;

public static class StorageKeys
{
    /// <summary>
    /// Keys for the persisted auth state and its separate tokens; changing a string value leaves
    /// entries saved under the old name unread.
    /// </summary>
    internal const string OidAuthStateKeyName = "__oidauthstate";
    internal const string IdentityTokenKeyName = "__identity_token";
    internal const string AccessTokenKeyName = "__access_token";
    internal const string RefreshTokenKeyName = "__refresh_token";
    internal const string UniqueIdKeyName = "__unique_id";
    internal const string AccountIdKeyName = "__account_id";
    internal const string LanguageCollected = "__languageCollected";
    internal const string HasUserLogin = "__hasuserlogin";

    internal const string RealmName = "__realm";
    internal const string RegistrationEmailName = "__reg_email";
    
    internal const string ItemScanningGoodsReceiptKeyName = "__itemScanningGoodsReceiptOnly";
    internal const string ItemScanningPicklistKeyName = "__itemScanningPicklistOnly";
    internal const string ItemScanningCountingKeyName = "__itemScanningCountingOnly";
    internal const string PackagingItemAllocationKeyName = "__packagingItemAllocation";

    internal const string HideQuantitiesKeyName = "__hideQuantities";

    /// <summary>
    /// These two strings end in KeyName inside the stored text itself, and lookups match that text,
    /// not the constant name.
    /// </summary>
    internal const string BulkScanEnabledKeyName = "__bulkScanEnabledKeyName";
    internal const string TrackingNumberKeyName = "__trackingNumberKeyName";

    internal const string AdHocInventurEnabledKeyName = "__adHocInventurEnabled";
    internal const string AdHocInventurAddArticleEnabledKeyName = "__adHocInventurAddArticleEnabled";
    
    internal const string SwitchUnitOfMeasureEnabledKeyName = "__switchUnitOfMeasureEnabled";
    internal const string TwoFAKeyName = "__twoFA";
    internal const string ExitRouteKeyName = "__exit_route";

    internal const string ScannerHardwareKeyName = "__scanner";
}
