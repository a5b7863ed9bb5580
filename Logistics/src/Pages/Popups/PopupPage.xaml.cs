/*
 * Shows a modal popup from the .NET MAUI Community Toolkit that resolves to a PopupResultEnum
 * telling which control closed it. The constructor turns its text arguments and color style into
 * plain properties, sets itself as BindingContext and then builds the XAML. The XAML binds to
 * those properties to choose the layout and colors. Each click handler closes the popup with its
 * own result.
 */
using CommunityToolkit.Maui.Views;

namespace Logistics.Pages.Popups;

public partial class PopupPage : Popup<PopupResultEnum>
{
    public enum ColorStyleEnum
    {
        Mustard,
        Turquoise,
        LornedexBlue,
        GreyBlue,
        SilverBlue,
    }

    /// <summary>
    /// Passes an empty second line, which has no image extension, so the text branch runs and no
    /// picture is shown.
    /// </summary>
    public PopupPage(string title, string firstLine, string mainButton, string secondaryButton,
        ColorStyleEnum colorStyle) : this(title, firstLine, "", mainButton, secondaryButton, colorStyle)
    {
    }

    /// <summary>
    /// Read only when the abort handler fires, so it can still be changed after construction.
    /// </summary>
    public bool CanCancel { get; set; } = true;

    public PopupPage(string title, string firstLine, string secondLine, string mainButton, string secondaryButton = null,
        ColorStyleEnum colorStyle = ColorStyleEnum.LornedexBlue)
    {
        // The binding context and every property are set before InitializeComponent so the XAML
        // bindings read final values when they are created. These auto-properties raise no change
        // notification, so later assignments do not refresh the view.
        BindingContext = this;
        Title = title;
        FirstLine = firstLine;
        // A second line containing .jpeg, .jpg or .png, for example "pallet.png", becomes the
        // image source and hides the text line. Null or any other text is used as the description.
        if (secondLine is not null && (secondLine.Contains(".jpeg") ||
                                       secondLine.Contains(".jpg") ||
                                       secondLine.Contains(".png")))
        {
            // it is a file path, not a description
            ImageSource = secondLine;
            IsPictureVisible = true;
            IsSecondLineVisible = !IsPictureVisible;         
        }
        else
        {
            // it means the description
            SecondLine = secondLine;
            IsPictureVisible = false;
            IsSecondLineVisible = !IsPictureVisible;
        }

        MainButton = mainButton;
        SecondaryButton = secondaryButton;
        // A null or empty label hides the second button; ColumnSpan is 1 with two buttons and 2
        // with one.
        if (!string.IsNullOrEmpty(secondaryButton))
        {
            ColumnSpan = 1;
            HasSecondary = true;
        }
        else
        {
            ColumnSpan = 2;
            HasSecondary = false;
        }

        // Exactly one style flag ends up true; the default covers Turquoise and any value outside
        // the named members.
        switch (colorStyle)
        {
            case ColorStyleEnum.SilverBlue:
                IsTurquoise = false;
                IsMustard = false;
                IsLornedexBlue = false;
                IsGreyBlue = false;
                IsSilverBlue = true;
                break;
            case ColorStyleEnum.GreyBlue:
                IsTurquoise = false;
                IsMustard = false;
                IsLornedexBlue = false;
                IsGreyBlue = true;
                IsSilverBlue = false;
                break;
            case ColorStyleEnum.LornedexBlue:
                IsTurquoise = false;
                IsMustard = false;
                IsLornedexBlue = true;
                IsGreyBlue = false;
                IsSilverBlue = false;
                break;
            case ColorStyleEnum.Mustard:
                IsTurquoise = false;
                IsMustard = true;
                IsLornedexBlue = false;
                IsGreyBlue = false;
                IsSilverBlue = false;
                break;
            default:
                IsTurquoise = true;
                IsMustard = false;
                IsLornedexBlue = false;
                IsGreyBlue = false;
                IsSilverBlue = false;
                break;
        }

        InitializeComponent();
    }

    public string Title { get; set; }
    public string FirstLine { get; set; }
    public string SecondLine { get; set; }
    public string ImageSource { get; set; }
    public string MainButton { get; set; }
    public string SecondaryButton { get; set; }
    public bool IsTurquoise { get; set; }
    public bool IsMustard { get; set; }
    public bool IsLornedexBlue { get; set; }
    public bool IsGreyBlue { get; set; }
    public bool IsSilverBlue { get;set; }
    public bool IsPictureVisible { get; set; }
    public bool IsSecondLineVisible { get; set; }
    public int ColumnSpan { get; set; }
    public bool HasSecondary { get; set; }

    /// <summary>
    /// A CanCancel value of true closes with Cancel, and false closes with Abort.
    /// </summary>
    void OnAbortClocked(object sender, EventArgs e) => CloseAsync(CanCancel ? PopupResultEnum.Cancel : PopupResultEnum.Abort);

    void OnMainButtonClicked(object sender, EventArgs e) => CloseAsync(PopupResultEnum.MainButton);

    void OnSecondaryButtonClicked(object sender, EventArgs e) => CloseAsync(PopupResultEnum.SecondaryButton);
}
