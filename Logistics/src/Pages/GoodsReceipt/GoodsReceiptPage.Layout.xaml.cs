/*
 * Builds the goods-receipt page's view in code. The header holds the document type, five
 * caption/value rows bound under GoodsReceipt, and two tabs that report changes to
 * OnSelectedTabIndexChanged. A grouped, single-selection list is bound to GoodsReceiptItems, and a
 * bottom row holds the save, save-all and cancel buttons. Captions and the save text come from
 * translation keys, while values and commands bind to paths on the page's binding context. Styles
 * and colours are read from application resources while the page is built.
 */
using banditoth.MAUI.Multilanguage;
using CommunityToolkit.Maui.Views;
using Logistics.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Sharpnado.Tabs;

namespace Logistics.Pages.GoodsReceipt;

public partial class GoodsReceiptPage : BaseContentPage<GoodsReceiptPageModel>
{
	/// <summary>
	/// Registered under the name "This" in the page's name scope so name lookups can reach the page
	/// itself.
	/// </summary>
	private GoodsReceiptPage This = null!;

	/// <summary>
	/// Kept as a field so the tab host can be reached after the build; it is also registered in the
	/// name scope.
	/// </summary>
	private TabHostView TabHostButton = null!;

	private void InitializeComponent()
	{
		This = this;
		TabHostButton = new TabHostView();

		INameScope nameScope = new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("This", this);
		nameScope.RegisterName("TabHostButton", TabHostButton);

		var scanItem = new ToolbarItem
		{
			Order = ToolbarItemOrder.Primary,
			Priority = 0
		};
		scanItem.SetAppTheme<ImageSource>(
			MenuItem.IconImageSourceProperty,
			"ico_200_barcode_white",
			"ico_200_barcode_white");
		scanItem.SetBinding(MenuItem.CommandProperty, new Binding("ScanCommand"));
		ToolbarItems.Add(scanItem);

		var docTypeLabel = new Label
		{
			Padding = new Thickness(0, 0, 0, 10),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Style = (Style)GetResource("BodyXLLabelStyle")
		};
		Grid.SetRow(docTypeLabel, 0);
		docTypeLabel.SetBinding(Label.TextProperty, new Binding("GoodsReceipt.DocType"));

		var detailsGrid = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star)
			},
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)
			},
			ColumnSpacing = 20
		};
		Grid.SetRow(detailsGrid, 1);
		detailsGrid.Children.Add(CreateCaptionLabel("DeliveryType", 0));
		detailsGrid.Children.Add(CreateValueLabel("GoodsReceipt.PartialDeliveryFormatted", 0));
		detailsGrid.Children.Add(CreateCaptionLabel("Customer", 1));
		detailsGrid.Children.Add(CreateValueLabel("GoodsReceipt.CardNameFormatted", 1));
		detailsGrid.Children.Add(CreateCaptionLabel("DeliveryPlace", 2));
		detailsGrid.Children.Add(CreateValueLabel("GoodsReceipt.Address", 2));
		detailsGrid.Children.Add(CreateCaptionLabel("Reference", 3));
		detailsGrid.Children.Add(CreateValueLabel("GoodsReceipt.Reference", 3));
		detailsGrid.Children.Add(CreateCaptionLabel("Remark", 4));
		detailsGrid.Children.Add(CreateValueLabel("GoodsReceipt.Comments", 4));

		Grid.SetRow(TabHostButton, 2);
		TabHostButton.Padding = new Thickness(0, 20, 0, 0);
		TabHostButton.HeightRequest = 60;
		TabHostButton.SelectedTabIndexChanged += OnSelectedTabIndexChanged;
		TabHostButton.Tabs.Add(CreateTabItem("ico_215_new", "New", true));
		TabHostButton.Tabs.Add(CreateTabItem("ico_216_tagchecked", "Checked", false));

		var headerGrid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)
			}
		};
		headerGrid.Children.Add(docTypeLabel);
		headerGrid.Children.Add(detailsGrid);
		headerGrid.Children.Add(TabHostButton);

		var headerContainer = new Grid();
		Grid.SetRow(headerContainer, 0);
		headerContainer.Children.Add(headerGrid);

		var itemsView = new CollectionView
		{
			Margin = new Thickness(10, 20, 0, 10),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			IsGrouped = true,
			SelectionMode = SelectionMode.Single,
			GroupHeaderTemplate = new DataTemplate(new oh().LoadDataTemplate),
			ItemTemplate = new DataTemplate(new oi().LoadDataTemplate)
		};
		itemsView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("GoodsReceiptItems"));
		itemsView.SelectionChanged += OnSelectionChanged;

		var itemsContainer = new Grid();
		Grid.SetRow(itemsContainer, 1);
		itemsContainer.Children.Add(itemsView);

		var saveButton = new Button
		{
			BackgroundColor = (Color)GetResource("LornedexBlue")
		};
		Grid.SetColumn(saveButton, 0);
		saveButton.SetBinding(Button.CommandProperty, new Binding("SaveCommand"));
		saveButton.SetBinding(Button.TextProperty, Translate("GoodsReceiptCreate"));

		var saveAllButton = CreateSecondaryButton("SaveAllCommand", "ico_222_checkall");
		Grid.SetColumn(saveAllButton, 1);

		var cancelButton = CreateSecondaryButton("CancelCommand", "ico_221_bin");
		Grid.SetColumn(cancelButton, 2);

		var buttonsGrid = new Grid
		{
			Margin = new Thickness(0, 0, 0, 10),
			ColumnSpacing = 5,
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto)
			}
		};
		Grid.SetRow(buttonsGrid, 2);
		buttonsGrid.Children.Add(saveButton);
		buttonsGrid.Children.Add(saveAllButton);
		buttonsGrid.Children.Add(cancelButton);

		var rootGrid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star),
				new RowDefinition(GridLength.Auto)
			}
		};
		rootGrid.Children.Add(headerContainer);
		rootGrid.Children.Add(itemsContainer);
		rootGrid.Children.Add(buttonsGrid);

		var frame = new Frame
		{
			Margin = new Thickness(0, 0, 0, -22),
			Content = new ScrollView
			{
				Content = rootGrid
			}
		};

		Body = frame;
	}

	/// <summary>
	/// Uses the application dictionary's indexer, so a missing key throws on lookup instead of
	/// returning null.
	/// </summary>
	private static object GetResource(string key) => Application.Current!.Resources[key];

	/// <summary>
	/// Turns a translation key into a binding by calling the markup extension by hand, with a fresh
	/// service provider, as XAML would.
	/// </summary>
	private static BindingBase Translate(string key) =>
		((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key })
			.ProvideValue(new Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider());

	/// <summary>
	/// Caption cell for column 0 of the details grid; its text is a translation, not data.
	/// </summary>
	private static Label CreateCaptionLabel(string translationKey, int row)
	{
		var label = new Label
		{
			Style = (Style)GetResource("BodySLabelStyle")
		};
		Grid.SetColumn(label, 0);
		Grid.SetRow(label, row);
		label.SetBinding(Label.TextProperty, Translate(translationKey));
		return label;
	}

	/// <summary>
	/// Value cell for column 1 on the same row as its caption, bound to the given property path.
	/// </summary>
	private static Label CreateValueLabel(string path, int row)
	{
		var label = new Label
		{
			Style = (Style)GetResource("BodyMLabelStyle")
		};
		Grid.SetColumn(label, 1);
		Grid.SetRow(label, row);
		label.SetBinding(Label.TextProperty, new Binding(path));
		return label;
	}

	/// <summary>
	/// Only the tab passed true starts selected, so "New" is the tab shown first.
	/// </summary>
	private static MaterialUnderlinedTabItem CreateTabItem(string icon, string translationKey, bool isSelected)
	{
		var tabItem = new MaterialUnderlinedTabItem
		{
			Style = (Style)GetResource("BottomTabStyle"),
			IconImageSource = ImageSource.FromFile(icon),
			IconOptions = IconOptions.TopIcon,
			SelectedTabColor = (Color)GetResource("LornedexOrange"),
			UnselectedLabelColor = (Color)GetResource("DarkGray"),
			IconTextSpacing = 10,
			WidthRequest = 150,
			IconSize = 24
		};
		if (isSelected)
		{
			tabItem.IsSelected = true;
		}
		tabItem.SetBinding(TabTextItem.LabelProperty, Translate(translationKey));
		return tabItem;
	}

	private static Button CreateSecondaryButton(string commandPath, string icon)
	{
		var button = new Button
		{
			ImageSource = ImageSource.FromFile(icon),
			Style = (Style)GetResource("ButtonSecondaryStyle"),
			TextColor = (Color)GetResource("LornedexBlue"),
			BorderColor = (Color)GetResource("LornedexBlue")
		};
		button.SetBinding(Button.CommandProperty, new Binding(commandPath));
		return button;
	}
}
