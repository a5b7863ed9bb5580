/*
 * Handles navigation bar presses on the stock item detail page on the main thread, then tells the
 * bar whether the press was accepted.
 */
using Logistics.Controls;
using Logistics.StockDetailItem;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.StockInfo;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(Code), "code")]
public partial class StockInfoItemDetailPage : BaseContentPage<StockInfoItemDetailPageModel>
{
    void slrNav_PressedNavButtons(System.Object sender, Controls.Event.PressedButtonsNavigationBarArgs e)
    {
        bool? p;
        // The returned task is discarded, so the handler returns before this work finishes.
        _ = MainThread.InvokeOnMainThreadAsync(async () =>
        {
            p = null;
            switch (e.Button)
            {
                case Controls.Event.NavigationBarButton.Back:
                    // ".." moves one level back in the Shell navigation stack.
                    await Shell.Current.GoToAsync("..");
                    p = e.Repeat == 1;
                    break;
                case Controls.Event.NavigationBarButton.LpNavL:
                    p = e.Repeat == 1;
                    await MainThread.InvokeOnMainThreadAsync(Model.VoidProblem);
                    break;
                default:
                    p = e.Repeat == 1;
                    break;
            }

            // Each branch sets p, so acceptance is true only when e.Repeat is 1; for example,
            // Repeat 2 gives false.
            await MainThread.InvokeOnMainThreadAsync(() => SetWriteNavigationBarAccepted(p ?? false));
        });
    }
}
