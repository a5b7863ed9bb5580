/*
 * Shows a drawer menu bound to NavMenuItems; tapping an entry runs NavigateCommand, which passes
 * the item to OnNavigate for Shell navigation to its Route with its RouteParameters.
 */
using Logistics.Models;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Logistics.Controls.Drawer.Dashboard;

public partial class DrawerContentView : ContentView
{
    public ICommand NavigateCommand { get; }
    /// <summary>
    /// Static, so one flag is shared by every drawer instance.
    /// </summary>
    private static bool _isNavigating;

    public DrawerContentView()
    {
        InitializeComponent();

        NavigateCommand = new Command<NavMenuItem>(OnNavigate);
    }

    public static readonly BindableProperty NavMenuItemsProperty =
      BindableProperty.Create(
          nameof(NavMenuItems),
          typeof(ObservableCollection<NavMenuItem>),
          typeof(DrawerContentView),
          default(ObservableCollection<NavMenuItem>),
          BindingMode.TwoWay);

    public ObservableCollection<NavMenuItem> NavMenuItems
    {
        get => (ObservableCollection<NavMenuItem>)GetValue(NavMenuItemsProperty);
        set => SetValue(NavMenuItemsProperty, value);
    }

    private static async void OnNavigate(NavMenuItem item)
    {
        if (item?.Route == null) return;
        // Ignores taps while a navigation is pending; the finally block clears the flag even when
        // GoToAsync throws, so a failed navigation does not block later ones.
        if (_isNavigating) return;

        try
        {
            _isNavigating = true;
            await Shell.Current.GoToAsync(item.Route, item.RouteParameters ?? null);
        }
        catch (System.Exception ex)
        {
            System.Diagnostics.Debug.WriteLine($"Navigation to '{item.Route}' failed: {ex}");
        }
        finally
        {
            _isNavigating = false;
        }
    }
}
