/*
 * Builds a group header view, a padded bold label bound to the group's WhsCode on a light-gray
 * background, looking up its style and colour by key in the application resources.
 */
#pragma warning disable
using Logistics.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Logistics.Pages.GoodsReceipt;

public partial class GoodsReceiptPage : BaseContentPage<GoodsReceiptPageModel>
{
    private sealed partial class oh
    {
        internal object LoadDataTemplate()
        {
            // A missing or non-Style resource makes the cast yield null, leaving the label with no
            // explicit style.
            var view = new Label {
                Padding = new Thickness(5,2),
                Margin = new Thickness(0,0,10,0),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Style = FindResource("BodySLabelBoldStyle") as Style
            };
            view.SetBinding(Label.TextProperty, new Binding("WhsCode"));
            // The same resource is given for light and dark themes, so the background stays the
            // same when the theme changes.
            view.SetAppThemeColor(
                VisualElement.BackgroundColorProperty,
                FindResource("LightGray") as Color,
                FindResource("LightGray") as Color);
            // Each created header gets its own new name scope.
            NameScope.SetNameScope(
                bindable: view,
                value: new NameScope()
            );
            return view;
        }

        static object FindResource(string key)
        {
            // Returns null when there is no current application or the key is absent.
            var resources = Application.Current?.Resources;
            if (resources != null && resources.TryGetValue(key, out var value))
                return value;
            return null;
        }
    }
}
