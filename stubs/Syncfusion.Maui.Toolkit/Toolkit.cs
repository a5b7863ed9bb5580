// Stand-in for Syncfusion.Maui.Toolkit (navigation drawer, button): written from how the app calls it;
// the drawer is a panel over the content, shown while IsOpen.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/maui/toolkit", "Syncfusion.Maui.Toolkit.Buttons")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/maui/toolkit", "Syncfusion.Maui.Toolkit.NavigationDrawer")]

namespace Syncfusion.Maui.Toolkit.Buttons
{
    /// <summary>A Button whose background image is its image.</summary>
    public class SfButton : Button
    {
        public ImageSource BackgroundImageSource { get => ImageSource; set => ImageSource = value; }
        /// <summary>
        /// This value is only stored. The image appears as the Button's icon beside the text
        /// instead of filling the background as in Syncfusion's SfButton.
        /// </summary>
        public Aspect BackgroundImageAspect { get; set; }
    }
}

namespace Syncfusion.Maui.Toolkit.NavigationDrawer
{
    public enum Position { Left, Right }

    public class DrawerSettings : BindableObject
    {
        internal Action Changed;
        View header, content, footer;
        public View DrawerHeaderView { get => header; set { header = value; Changed?.Invoke(); } }
        public View DrawerContentView { get => content; set { content = value; Changed?.Invoke(); } }
        public View DrawerFooterView { get => footer; set { footer = value; Changed?.Invoke(); } }
        public double DrawerWidth { get; set; } = 250;
        public double DrawerHeaderHeight { get; set; } = 100;
        public double DrawerFooterHeight { get; set; } = 50;
        public Color ContentBackground { get; set; } = Colors.White;
        public Position Position { get; set; }
    }

    public class SfNavigationDrawer : ContentView
    {
        /// <summary>
        /// Opening only makes the panel visible. There is no slide animation and no dimmed
        /// backdrop, and a tap outside does not close it, unlike Syncfusion's drawer.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).drawer.IsVisible = (bool)n);
        readonly ContentView main = new();
        readonly Grid drawer = new() { IsVisible = false, RowDefinitions = { new(), new(GridLength.Star), new() } };
        DrawerSettings settings;

        public SfNavigationDrawer() => Content = new Grid { main, drawer };

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public View ContentView { get => main.Content; set => main.Content = value; }
        public DrawerSettings DrawerSettings
        {
            get => settings;
            set { settings = value; settings.Changed = Arrange; Arrange(); }
        }

        void Arrange()
        {
            var s = settings;
            drawer.Clear();
            drawer.WidthRequest = s.DrawerWidth;
            drawer.BackgroundColor = s.ContentBackground;
            drawer.HorizontalOptions = s.Position == Position.Right ? LayoutOptions.End : LayoutOptions.Start;
            drawer.RowDefinitions[0].Height = s.DrawerHeaderHeight;
            drawer.RowDefinitions[2].Height = s.DrawerFooterHeight;
            if (s.DrawerHeaderView != null) drawer.Add(s.DrawerHeaderView, 0, 0);
            if (s.DrawerContentView != null) drawer.Add(s.DrawerContentView, 0, 1);
            if (s.DrawerFooterView != null) drawer.Add(s.DrawerFooterView, 0, 2);
        }
    }
}
