/*
 * Applies the saved theme preference to the running application. Light and Dark are mapped
 * directly, and any other value falls to Light. A string message is then sent on the
 * "ChangeWebTheme" token through the default weak-reference messenger, so recipients registered
 * for that token can react.
 */
namespace Logistics.Helpers
{
    public static class TheTheme
    {
        public static void SetTheme()
        {
            switch (Settings.Theme)
            {
                case Microsoft.Maui.ApplicationModel.AppTheme.Light:
                    Microsoft.Maui.Controls.Application.Current.UserAppTheme = Microsoft.Maui.ApplicationModel.AppTheme.Light;
                    break;
                case Microsoft.Maui.ApplicationModel.AppTheme.Dark:
                    Microsoft.Maui.Controls.Application.Current.UserAppTheme = Microsoft.Maui.ApplicationModel.AppTheme.Dark;
                    break;
                default:
                    Microsoft.Maui.Controls.Application.Current.UserAppTheme = Microsoft.Maui.ApplicationModel.AppTheme.Light;
                    break;
            }
            // Sent after UserAppTheme is set, so recipients handle it with the new theme already
            // applied.
            CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default.Send(new CommunityToolkit.Mvvm.Messaging.Messages.ValueChangedMessage<string>(".NET Pods"), "ChangeWebTheme");
        }
    }
}
