/*
 * Page that passes its view model to the base page and focuses the remark field whenever it
 * appears.
 */
namespace Logistics.Pages.Counting;

public partial class CountingListAddPage
{
    public CountingListAddPage(CountingListAddPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        fldRemark.Focus();
    }
}
