namespace Logistics.Pages.Counting;
using Controls;
using Microsoft.Maui.Controls.Xaml;
using Models.PackingOperation;
using Pages.PackingOperation;

/// <summary>
/// Page for counting packing operation contents.
/// Allows users to scan barcodes to count items for each operation line.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty("DocEntry", "docEntry")]
public partial class CountingPage : BaseContentPage<CountingPageModel>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CountingPage"/> class.
    /// </summary>
    public CountingPage()
    {
        InitializeComponent();
        
        //Barcode Events
        Handler?.DisconnectScanner();
        // Disconnecting first means the connect below always starts without an existing scanner
        // connection.
        Handler?.ConnectScanner();
        Handler.ScanEvents += HandlerOnScanEvents;
        
        // XAML bindings on this page resolve against the handler.
        this.BindingContext = Handler;
        this.Page = this;
    }
}
