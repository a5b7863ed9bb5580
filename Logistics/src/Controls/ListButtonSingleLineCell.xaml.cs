/*
 * Single-line list cell whose look is driven by six bindable properties. Each wrapper property
 * reads and writes through its BindableProperty so that bindings, styles and XAML setters all
 * reach the same stored value. Defaults give no image, empty texts, a transparent background and a
 * white foreground.
 */
namespace Logistics.Controls;

public partial class ListButtonSingleLineCell : ViewCell
{
    public ListButtonSingleLineCell()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The type is stored as a string, not as the enum, so the default is the text form of
    /// ListButtonTypeEnum.None. A bound value must use the enum member's name.
    /// </summary>
    public static readonly BindableProperty ListButtonTypeProperty =
        BindableProperty.Create(nameof(ListButtonType), typeof(string), typeof(ListButtonSingleLineCell), ListButtonTypeEnum.None.ToString());
    public string ListButtonType
    {
        get { return (string)GetValue(ListButtonTypeProperty); }
        set { SetValue(ListButtonTypeProperty, value); }
    }

    /// <summary>
    /// Holds an image path or name as plain text, with an empty default, rather than a MAUI
    /// ImageSource object.
    /// </summary>
    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(ListButtonSingleLineCell), "");
    public string ImageSource
    {
        get { return (string)GetValue(ImageSourceProperty); }
        set { SetValue(ImageSourceProperty, value); }
    }

    public static readonly BindableProperty LeftTextProperty =
        BindableProperty.Create(nameof(LeftText), typeof(string), typeof(ListButtonSingleLineCell), "");
    public string LeftText
    {
        get { return (string)GetValue(LeftTextProperty); }
        set { SetValue(LeftTextProperty, value); }
    }

    public static readonly BindableProperty RightTextProperty =
        BindableProperty.Create(nameof(RightText), typeof(string), typeof(ListButtonSingleLineCell), "");
    public string RightText
    {
        get { return (string)GetValue(RightTextProperty); }
        set { SetValue(RightTextProperty, value); }
    }

    /// <summary>
    /// Transparent by default. Every digit is 0, so the alpha is 0 whichever position FromRgba
    /// reads it from.
    /// </summary>
    public static readonly BindableProperty BackgroundColorProperty =
        BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ListButtonSingleLineCell), Color.FromRgba("#00000000"));
    public Color BackgroundColor
    {
        get { return (Color)GetValue(BackgroundColorProperty); }
        set { SetValue(BackgroundColorProperty, value); }
    }

    /// <summary>
    /// Opaque white by default. Every digit is F, so the ARGB order used here gives the same color
    /// as the RGBA parse used above.
    /// </summary>
    public static readonly BindableProperty ForegroundColorProperty =
        BindableProperty.Create(nameof(ForegroundColor), typeof(Color), typeof(ListButtonSingleLineCell), Color.FromArgb("#FFFFFFFF"));
    public Color ForegroundColor
    {
        get { return (Color)GetValue(ForegroundColorProperty); }
        set { SetValue(ForegroundColorProperty, value); }
    }
}
