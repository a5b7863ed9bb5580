/*
 * Holds one account's user configuration: tenant, state flags, account type, stage and UI
 * language, host and access strings, branding URLs and colours, a subscriptions string,
 * timestamps, server user data and a CompanyPoliciesDto of feature switches. Only CompanyPolicies
 * and Subscriptions get initial values, so a new instance has every policy off and an empty
 * subscriptions string instead of nulls there.
 */
using System;

namespace PrineVia.Global
{
    public class UserConfigurationDto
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
        public CompanyPoliciesDto CompanyPolicies { get; set; } = new CompanyPoliciesDto();
        public string LogoUrl { get; set; }
        public string SplashUrl { get; set; }
        public string NavBarColor { get; set; }
        public string NavBarTextAccentColor { get; set; }
        public string NavBarTextColor { get; set; }
        public string Subscriptions { get; set; } = "";
        /// <summary>
        /// Created defaults to DateTime.MinValue, while Modified is nullable and starts as null.
        /// </summary>
        public DateTime Created { get; set; }
        public DateTime? Modified { get; set; }
        public int SapUserCode { get; set; }
        public string SapUserName { get; set; }
        public string SapDatabase { get; set; }
    }

    /// <summary>
    /// Every flag here is a plain bool, so a policy that was never set reads as false.
    /// </summary>
    public class CompanyPoliciesDto
    {
        public bool ItemScanningGoodsReceiptEnabled { get; set; }
        public bool ItemScanningPicklistEnabled { get; set; }
        public bool ItemScanningCountingEnabled { get; set; }        
        public bool HideQuantities { get; set; }
        public bool PackagingItemAllocation { get; set; }
        public bool BulkScanEnabled { get; set; }
        public bool AdHocInventurEnabled { get; set; }
        public bool AdHocInventurAddArticleEnabled { get; set; }
        public bool SwitchUnitOfMeasureEnabled { get; set; }
        public bool ShowTrackingNumber { get; set; }
    }
}
