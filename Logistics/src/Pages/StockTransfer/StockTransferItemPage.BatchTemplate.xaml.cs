/*
 * Builds the row template for the batch list. Each row is a four-column grid holding a barcode
 * icon, then labels bound to the row item's BatchNumber, ExpirationDateFormated and Quantity.
 * CreateBoundLabel places and binds each label, and FindStyle gives them a shared style, checking
 * the page's resources before the application's.
 */
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.StockTransfer;

public partial class StockTransferItemPage : BaseContentPage<StockTransferItemPageModel>
{
	private const string BodyLabelStyleKey = "BodySLabelStyle";

	private DataTemplate CreateBatchTemplate()
	{
		return new DataTemplate(() =>
		{
			// The icon column is a fixed 25 and the batch-number column is star-sized, so it takes
			// the width left after the fixed 70 and 50 columns.
			var grid = new Grid
			{
				ColumnDefinitions =
				{
					new ColumnDefinition(new GridLength(25)),
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(new GridLength(70)),
					new ColumnDefinition(new GridLength(50))
				},
				Margin = new Thickness(0, 5, 10, 0),
				ColumnSpacing = 10
			};

			var barcodeImage = new Image
			{
				Source = ImageSource.FromFile("ico_200_barcode"),
				WidthRequest = 22,
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetColumn(barcodeImage, 0);
			grid.Children.Add(barcodeImage);

			grid.Children.Add(CreateBoundLabel("BatchNumber", 1));
			grid.Children.Add(CreateBoundLabel("ExpirationDateFormated", 2));

			var quantityLabel = CreateBoundLabel("Quantity", 3);
			quantityLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
			grid.Children.Add(quantityLabel);

			return grid;
		});
	}

	private Label CreateBoundLabel(string path, int column)
	{
		var label = new Label();
		Grid.SetColumn(label, column);
		label.SetBinding(Label.TextProperty, new Binding(path));
		label.Style = FindStyle(BodyLabelStyleKey);
		return label;
	}

	/// <summary>
	/// Returns null when neither dictionary has the key or when its value is not a Style, so the
	/// label keeps its default look.
	/// </summary>
	private Style? FindStyle(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value as Style;

		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
			return appValue as Style;

		return null;
	}
}
