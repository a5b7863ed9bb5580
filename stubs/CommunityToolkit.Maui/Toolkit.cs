// Stand-in for CommunityToolkit.Maui: written from how the app calls it; a popup is shown as a modal
// page holding it, and ShowPopupAsync completes with the value given to CloseAsync.
using System.Globalization;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>Nothing to set up in this stand-in; kept for the app start.</summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class Popup<T> : ContentView
    {
        public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty =
            BindableProperty.Create(nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup<T>), true);
        public bool CanBeDismissedByTappingOutsideOfPopup { get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty); set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value); }
        internal TaskCompletionSource<T> Result;
        internal Func<Task> Hide;

        public Task CloseAsync(CancellationToken token = default) => CloseAsync(default, token);

        public async Task CloseAsync(T result, CancellationToken token = default)
        {
            var hide = Hide;
            Hide = null;
            if (hide != null) await hide();
            Result?.TrySetResult(result);
        }
    }

    /// <summary>The modal page a popup is shown in; the back button dismisses a dismissible popup.</summary>
    public class PopupHostPage<T>(Popup<T> popup) : ContentPage
    {
        protected override bool OnBackButtonPressed()
        {
            if (popup.CanBeDismissedByTappingOutsideOfPopup) _ = popup.CloseAsync();
            return true;
        }
    }
}

namespace CommunityToolkit.Maui.Extensions
{
    public static class PopupExtensions
    {
        public static async Task<T> ShowPopupAsync<T>(this Page page, Popup<T> popup, CancellationToken token = default)
        {
            var host = new PopupHostPage<T>(popup) { Content = popup, BackgroundColor = Microsoft.Maui.Graphics.Color.FromRgba(0, 0, 0, 0.4) };
            popup.Result = new();
            popup.Hide = async () => { if (page.Navigation.ModalStack.LastOrDefault() == host) await page.Navigation.PopModalAsync(false); };
            await page.Navigation.PushModalAsync(host, false);
            return await popup.Result.Task.WaitAsync(token);
        }
    }
}

namespace CommunityToolkit.Maui.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        /// <summary>
        /// Any value that is not true, including null or a non-bool, converts to true in this stub.
        /// The toolkit's converter accepts only bool input.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is not true;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is not true;
    }
}
