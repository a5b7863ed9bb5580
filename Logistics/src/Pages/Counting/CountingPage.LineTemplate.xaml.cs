/*
 * Builds the view for one counting line in the grouped list. The row is a three-column grid: a
 * thumbnail; the item code with an item-kind icon above the description; and the quantity and
 * unit, which show only when the line is counted locally. Every value binds to the row's own item,
 * and styles come from FindStyle.
 */
using Logistics.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Logistics.Pages.Counting
{
    public partial class CountingPage : BaseContentPage<CountingPageModel>
    {
        /// <summary>
        /// A new tree of views is built on each call, so rows never share controls; the list calls
        /// this method for each row view it needs.
        /// </summary>
        private object LoadDataTemplate()
        {
            var thumbnail = new Image
            {
                HeightRequest = 24,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 5, 0, 0),
            };
            // Bound relative to each counting line item, not to the page model.
            thumbnail.SetBinding(Image.SourceProperty, "Thumbnail");
            Grid.SetColumn(thumbnail, 0);

            var itemCodeLabel = new Label
            {
                Style = FindStyle("BodyMLabelStyle"),
            };
            itemCodeLabel.SetBinding(Label.TextProperty, "ItemCode");

            var itemKindImage = new Image
            {
                HeightRequest = 24,
                WidthRequest = 24,
                HorizontalOptions = LayoutOptions.Center,
            };
            // Bound to the line's ItemKind value as an image source; in StrockTransferExtDto, for
            // example, a null ItemKind leaves the icon empty.
            itemKindImage.SetBinding(Image.SourceProperty, "ItemKind");

            var itemDescLabel = new Label
            {
                Margin = new Thickness(0, -5, 0, 0),
                Style = FindStyle("BodySLabelStyle"),
            };
            itemDescLabel.SetBinding(Label.TextProperty, "ItemDesc");

            // The code-and-icon row sits above the description with no spacing; the description's
            // -5 top margin pulls it closer still.
            var itemInfo = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new HorizontalStackLayout
                    {
                        Spacing = 10,
                        Children =
                        {
                            itemCodeLabel,
                            itemKindImage,
                        }
                    },
                    itemDescLabel,
                }
            };
            Grid.SetColumn(itemInfo, 1);

            var qtyLabel = new Label
            {
                Style = FindStyle("BodyLLabelStyle"),
                VerticalTextAlignment = TextAlignment.Center,
            };
            qtyLabel.SetBinding(Label.TextProperty, "Qty");
            Grid.SetColumn(qtyLabel, 0);

            var unitLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Style = FindStyle("BodySLabelStyle"),
                VerticalTextAlignment = TextAlignment.Center,
            };
            unitLabel.SetBinding(Label.TextProperty, "Unit");
            Grid.SetColumn(unitLabel, 1);

            // Column 2 of the row: quantity and unit in two auto-width columns, with 15 units of
            // space on the right.
            var countedGrid = new Grid
            {
                Margin = new Thickness(0, 0, 15, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                ColumnSpacing = 5,
                Children =
                {
                    qtyLabel,
                    unitLabel,
                }
            };
            // Hidden unless the line's LocalCounted is true, so uncounted lines show no quantity.
            countedGrid.SetBinding(VisualElement.IsVisibleProperty, "LocalCounted");
            Grid.SetColumn(countedGrid, 2);

            // Column 1 is star-sized, so the item text takes whatever width the thumbnail and
            // counted columns leave.
            return new Grid
            {
                ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = GridLength.Auto},
                        new ColumnDefinition {Width = GridLength.Star},
                        new ColumnDefinition {Width = GridLength.Auto},
                    },
                ColumnSpacing = 10,
                Padding = new Thickness(0, 5, 0, 0),
                Margin = new Thickness(0, 5, 0, 0),
                Children =
                    {
                        thumbnail,
                        itemInfo,
                        countedGrid,
                    }
            };
        }

        /// <summary>
        /// The page's own resources are checked before the application's; a key found in neither,
        /// or mapped to something that is not a Style, gives null, which leaves the default style.
        /// </summary>
        private Style FindStyle(string key)
        {
            // The || stops at the first hit, so a page-level entry wins; if Application.Current is
            // null, the ?. gives null, the comparison with true fails and the method returns null.
            if (Resources.TryGetValue(key, out var value) || Application.Current?.Resources.TryGetValue(key, out value) == true)
                return value as Style;
            return null;
        }
    }
}
