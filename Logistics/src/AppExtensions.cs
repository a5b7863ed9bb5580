/*
 * Shows an alert through the current shell, awaited by the caller.
 */
namespace Logistics;

public static class AppExtensions
{
    public static Task DisplayAlert(string title, string message, string cancel) =>
        Shell.Current.DisplayAlertAsync(title, message, cancel);
}
