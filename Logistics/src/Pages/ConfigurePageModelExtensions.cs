/*
 * Registers the app's pages and page models with the dependency-injection container and gives most
 * pages a Shell navigation route. ConfigurePageModels runs once on the app builder. It registers
 * SplashPage alone through RegisterPage, then passes each feature area's types to
 * RegisterPagesAndModels as a flat list of page and model pairs. Every registration is transient,
 * so each resolve yields a new instance. Routes are global, so calling ConfigurePageModels twice
 * would register the same route names again.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Logistics.Pages.GoodsReceipt;
using Logistics.Pages.General;
using Logistics.Pages.Picklist;
using Logistics.Pages.StockInfo;
using Logistics.Pages.StockTransfer;
using Logistics.Pages.StockTransferRequest;
using Logistics.Pages.Counting;
using Logistics.Pages.Profile;

namespace Logistics.Pages
{
    /// <summary>
    /// Holds only static members; its single public entry point extends MauiAppBuilder.
    /// </summary>
    public static class ConfigurePageModelExtensions
    {
        /// <summary>
        /// Returns the same builder it was given so the call can be chained with other
        /// configuration calls. Only SplashPage is registered without a route, so Shell cannot
        /// navigate to it by name.
        /// </summary>
        public static MauiAppBuilder ConfigurePageModels(this MauiAppBuilder builder)
        {
            // SplashPage - Register without routing
            RegisterPage<SplashPage>(builder);

            // Logistics/Pages/General
            RegisterPagesAndModels(builder,
                typeof(BatchNumbersSearchPage), typeof(BatchNumbersSearchPageModel),
                typeof(BatchNumberDetailPage), typeof(BatchNumberDetailPageModel),
                typeof(BatchNumberEditPage), typeof(BatchNumberEditPageModel),
                typeof(SerialNumbersSearchPage), typeof(SerialNumbersSearchPageModel),
                typeof(SerialNumberDetailPage), typeof(SerialNumberDetailPageModel),
                typeof(SerialNumberEditPage), typeof(SerialNumberEditPageModel),
                typeof(BarcodeAddPage), typeof(BarcodeAddPageModel),
                typeof(StockInfoItemsSearchPage), typeof(StockInfoItemsSearchPageModel)
            );

            // Core Pages (Root level)
            RegisterPagesAndModels(builder,
                typeof(TenantsPage), typeof(TenantsPageModel),
                typeof(DashboardPage), typeof(DashboardPageModel),
                typeof(LoginPage), typeof(LoginPageModel)
            );

            // Logistics/Pages/GoodsReceipt
            RegisterPagesAndModels(builder,
                typeof(GoodsReceiptsPage), typeof(GoodsReceiptsPageModel),
                typeof(GoodsReceiptPage), typeof(GoodsReceiptPageModel),
                typeof(GoodsReceiptDetailPage), typeof(GoodsReceiptDetailPageModel)
            );

            // Logistics/Pages/Picklist
            RegisterPagesAndModels(builder,
                typeof(PicklistPickingListPage), typeof(PicklistPickingListPageModel),
                typeof(PicklistsPage), typeof(PicklistsPageModel),
                typeof(PicklistPage), typeof(PicklistPageModel),
                typeof(PicklistDetailPage), typeof(PicklistDetailPageModel),
                typeof(PicklistPackageDetailPage), typeof(PicklistPackageDetailPageModel),
                typeof(PicklistDetailReturnPage), typeof(PicklistDetailReturnPageModel),
                typeof(PicklistBulkPage), typeof(PicklistBulkPageModel)
            );

            // Logistics/Pages/StockInfo
            RegisterPagesAndModels(builder,
                typeof(StockInfoItemsPage), typeof(StockInfoItemsPageModel),
                typeof(StockInfoItemDetailPage), typeof(StockInfoItemDetailPageModel)
            );

            // Logistics/Pages/StockTransfer
            RegisterPagesAndModels(builder,
                typeof(StockTransferItemPage), typeof(StockTransferItemPageModel),
                typeof(StockTransferPage), typeof(StockTransferPageModel)
            );

            // Logistics/Pages/StockTransferRequest
            RegisterPagesAndModels(builder,
                typeof(StockTransferRequestItemPage), typeof(StockTransferRequestItemPageModel),
                typeof(StockTransferRequestPage), typeof(StockTransferRequestPageModel)
            );

            // Logistics/Pages/Counting
            RegisterPagesAndModels(builder,
                typeof(CountingsPage), typeof(CountingsPageModel),
                typeof(CountingPage), typeof(CountingPageModel),
                typeof(CountingItemPage), typeof(CountingItemPageModel),
                typeof(CountingListAddPage), typeof(CountingListAddPageModel)
            );

            // Logistics/Pages/Profile
            RegisterPagesAndModels(builder,
                typeof(ProfilePage), typeof(ProfilePageModel),
                typeof(LanguagePage), typeof(LanguagePageModel),
                typeof(SettingsPage), typeof(SettingsPageModel),
                typeof(ScannerHardwarePage), typeof(ScannerHardwarePageModel)
            );

            // The builder itself is returned unchanged apart from the added services and the
            // global routes.
            return builder;
        }

        /// <summary>
        /// Adds the page to the container but registers no route, so it can only be obtained
        /// through the container.
        /// </summary>
        private static void RegisterPage<TPage>(MauiAppBuilder builder)
            where TPage : class
        {
            // Register without routing
            builder.Services.AddTransient<TPage>();
        }

        /// <summary>
        /// Types must come in page-then-model order with an even count. With an odd count, the last
        /// page has no partner and reading its model throws IndexOutOfRangeException.
        /// </summary>
        private static void RegisterPagesAndModels(MauiAppBuilder builder, params Type[] types)
        {
            // Steps by two so each pass takes one pair. For example, [TenantsPage,
            // TenantsPageModel, DashboardPage, DashboardPageModel] is handled at x = 0 and x = 2.
            for (var x = 0; x < types.Length; x += 2)
            {
                var pageType = types[x];
                var modelType = types[x + 1];

                // Page and model are registered separately, so either can be resolved on its own
                // or injected as a constructor dependency.
                builder.Services.AddTransient(pageType);
                builder.Services.AddTransient(modelType);

                // The route is the simple type name without its namespace, for example
                // "TenantsPage". Two pages sharing a Name across these namespaces would therefore
                // map to the same route.
                Routing.RegisterRoute($"{pageType.Name}", pageType);
            }
        }
    }
}
