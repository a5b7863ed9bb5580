/*
 * Supplies the row content for the batch list on the transfer-request item page.
 * AfterGeneratedConstructor stores a factory in LoadDataTemplate that builds a new four-column
 * grid for each row: a barcode icon, then labels bound to BatchNumber, ExpirationDateFormated and
 * Quantity. The layout's batch DataTemplate calls this delegate through a lambda, so the delegate
 * is read only when a row is created and must be assigned by then.
 */
using Logistics.Controls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.StockTransferRequest;

public partial class StockTransferRequestItemPage : BaseContentPage<StockTransferRequestItemPageModel>
{
	Func<object> LoadDataTemplate;

	partial void AfterGeneratedConstructor();

	partial void AfterGeneratedConstructor()
	{
		LoadDataTemplate = () =>
		{
			Grid itemContentTemplate = new()
			{
				ColumnSpacing = 10,
				Margin = new Thickness(0, 5, 10, 0),
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition(new GridLength(25)),
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(new GridLength(70)),
					new ColumnDefinition(new GridLength(50))
				}
			};

			// Uses the page's style when the page has one, and otherwise reads the application's,
			// whose indexer throws if that key is missing as well.
			Style GetBodyLabelStyle() =>
				(Style)(Resources.TryGetValue("BodySLabelStyle", out var pageStyle)
					? pageStyle
					: Application.Current.Resources["BodySLabelStyle"]);

			Image barcodeImage = new()
			{
				VerticalOptions = LayoutOptions.Start,
				WidthRequest = 22,
				Source = ImageSource.FromFile("ico_200_barcode")
			};
			Grid.SetColumn(barcodeImage, 0);
			itemContentTemplate.Add(barcodeImage);

			Label label = new();
			Grid.SetColumn(label, 1);
			label.SetBinding(Label.TextProperty, new Binding("BatchNumber"));
			label.Style = GetBodyLabelStyle();
			itemContentTemplate.Add(label);

			Label deliveryCountLabel = new();
			Grid.SetColumn(deliveryCountLabel, 2);
			deliveryCountLabel.SetBinding(Label.TextProperty, new Binding("ExpirationDateFormated"));
			deliveryCountLabel.Style = GetBodyLabelStyle();
			itemContentTemplate.Add(deliveryCountLabel);

			Label pricePerUnitLabel = new();
			Grid.SetColumn(pricePerUnitLabel, 3);
			pricePerUnitLabel.SetBinding(Label.TextProperty, new Binding("Quantity"));
			pricePerUnitLabel.Style = GetBodyLabelStyle();
			pricePerUnitLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
			itemContentTemplate.Add(pricePerUnitLabel);

			return itemContentTemplate;
		};
	}
}
