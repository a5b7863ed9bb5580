/*
 * Shows a fading-in splash screen, then replaces the app's main page with the one the hub service
 * returns, retrying after an alert on failure.
 */
using Logistics.Interfaces;
using System.Threading.Tasks;

namespace Logistics.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SplashPage : ContentPage
{
   private readonly IHubService _hubService;

   public string Version => $"Version {AppInfo.VersionString}";

   public SplashPage(IHubService hubService)
   {
      _hubService = hubService;
      InitializeComponent();
   }

   protected override void OnAppearing()
   {
      base.OnAppearing();
      IsBusy = true;
      this.FadeTo(1, 150);
      // The task is discarded because OnAppearing cannot await; NavigateAsync catches its own
      // exceptions.
      _ = NavigateAsync();
   }

   private async Task NavigateAsync()
   {
      try
      {
         await Task.Delay(800);
         Application.Current!.MainPage = await _hubService.RouteMainPage();
      }
      catch (Exception ex)
      {
         Console.Error.WriteLine(ex);
         // With only one button, every dismissal leads to another attempt.
         await DisplayAlert("Error", ex.Message, "Retry");
         IsBusy = true;
         await NavigateAsync();
      }
      finally
      {
         // Runs at each retry level once the nested attempt returns.
         IsBusy = false;
      }
   }
}
