/*
 * Wraps a XAML-defined layout in a ContentView and exposes bindable properties for an open flag
 * and three content slots (page body, drawer body, drawer header), which callers set and the
 * markup can bind to; none of the properties has a change callback here, so new values take effect
 * only through bindings.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Toolkit.NavigationDrawer;
using Application = Microsoft.Maui.Controls.Application;
using View = Microsoft.Maui.Controls.View;

namespace Logistics.Controls.Drawer;

public partial class DrawerView : ContentView {
    #region Constructors

    public DrawerView() {
        // InitializeComponent builds the markup half of this partial class and must run before any
        // element declared in XAML is used.
        InitializeComponent();
    }

    #endregion

    #region Properties

    public bool IsOpen {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }
    /// <summary>
    /// Defaults to false and binds TwoWay by default, so a view model bound to IsOpen also receives
    /// values set from inside the control.
    /// </summary>
    public static readonly BindableProperty IsOpenProperty =
        BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(DrawerView), false, BindingMode.TwoWay);


    public View? PageViewContent {
        get => (View?)GetValue(PageViewContentProperty);
        set => SetValue(PageViewContentProperty, value);
    }
    /// <summary>
    /// The null default leaves the slot empty until a view is assigned; this slot and the two below
    /// use the default one-way binding mode.
    /// </summary>
    public static readonly BindableProperty PageViewContentProperty =
        BindableProperty.Create(nameof(PageViewContent), typeof(View), typeof(DrawerView), null);

    public View? DrawerViewContent {
        get => (View?)GetValue(DrawerViewContentProperty);
        set => SetValue(DrawerViewContentProperty, value);
    }
    public static readonly BindableProperty DrawerViewContentProperty =
        BindableProperty.Create(nameof(DrawerViewContent), typeof(View), typeof(DrawerView), null);

    public View? DrawerHeaderViewContent {
        get => (View?)GetValue(DrawerHeaderViewContentProperty);
        set => SetValue(DrawerHeaderViewContentProperty, value);
    }
    public static readonly BindableProperty DrawerHeaderViewContentProperty =
        BindableProperty.Create(nameof(DrawerHeaderViewContent), typeof(View), typeof(DrawerView), null);

    #endregion Properties
}
