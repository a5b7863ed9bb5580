namespace Logistics.Pages;

/// <summary>
/// Represents the shell for anonymous users, providing access to tabs such as "Login".
/// </summary>
/// <remarks>
/// The <see cref="AnonymousShell"/> class is used to define the navigation structure for users who are not authenticated.
/// It initializes the UI components and ensures proper navigation setup for public-facing sections of the application.
/// </remarks>
public partial class AnonymousShell : Shell
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AnonymousShell"/> class.
    /// </summary>
    public AnonymousShell()
    {
        // Loads the tab bar from XAML; the Login tab's title and icon bind to Login on whatever
        // BindingContext is set.
        this.InitializeComponent();
    }
}
