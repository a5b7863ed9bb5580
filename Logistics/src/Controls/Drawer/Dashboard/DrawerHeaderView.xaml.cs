/*
 * Header control for a drawer that holds an OidAuthState in a bindable property and navigates the
 * shell to ProfilePage when its click handler runs.
 */
using Logistics.Services;

namespace Logistics.Controls.Drawer.Dashboard;

public partial class DrawerHeaderView : ContentView
{
    public static readonly BindableProperty OidAuthStateProperty = BindableProperty.Create(nameof(OidAuthState), typeof(OidAuthState), typeof(DrawerHeaderView), null);
    
    public DrawerHeaderView()
    {
        InitializeComponent();
    }

    public OidAuthState OidAuthState
    {
        get => (OidAuthState)GetValue(OidAuthStateProperty);
        set => SetValue(OidAuthStateProperty, value);
    }

    private void ProfileSettings_OnClicked(object? sender, EventArgs e)
    {
        // Does nothing while the shell reports busy, so no page is pushed during other work.
        if (Shell.Current.IsBusy)
            return;

        Shell.Current.GoToAsync("ProfilePage");
    }
}
