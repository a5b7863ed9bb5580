/*
 * Drawer header control that takes an auth state through a one-way bindable property and turns its
 * logout button's click into a LogoutClicked event for whoever hosts it.
 */
using Logistics.Services;

namespace Logistics.Controls.Drawer.Tenants;

public partial class DrawerHeaderView
{
    public event EventHandler LogoutClicked;

    public DrawerHeaderView()
    {
        InitializeComponent();
    }

    public static readonly BindableProperty OidAuthStateProperty = BindableProperty.Create(
        propertyName: nameof(OidAuthState),
        returnType: typeof(OidAuthState),
        declaringType: typeof(DrawerHeaderView),
        defaultValue: null,
        BindingMode.OneWay);
    public OidAuthState OidAuthState
    {
        get => (OidAuthState)GetValue(OidAuthStateProperty);
        set => SetValue(OidAuthStateProperty, value);
    }

    private void Logout_OnClicked(object sender, EventArgs e)
    {
        // With no subscriber the click does nothing; the view itself becomes the sender, not the
        // button.
        LogoutClicked?.Invoke(this, e);
    }
}
