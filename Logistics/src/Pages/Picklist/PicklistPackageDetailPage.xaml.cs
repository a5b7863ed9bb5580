/*
 * Shows one picklist package's details: Shell navigation supplies docEntry, packageCode and
 * draftDocEntry as query parameters, and write-only properties forward each one to the view model
 * passed in through the constructor.
 */
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;
namespace Logistics.Pages.Picklist;
 
[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(PackageCode), "packageCode")]
[QueryProperty(nameof(DraftDocEntry), "draftDocEntry")]
public partial class PicklistPackageDetailPage : BaseContentPage<PicklistPackageDetailPageModel>
{
	public PicklistPackageDetailPage(PicklistPackageDetailPageModel vm)
		: base(vm)
	{
		InitializeComponent();
	}
	
	/// <summary>
	/// Has no getter and the page keeps no copy, so the value can only be read back through
	/// ViewModel.
	/// </summary>
	public int DocEntry
	{
		set => this.ViewModel.DocEntry = value;
	}
	
	public string PackageCode
	{
		set => this.ViewModel.PackageCode = value;
	}

	public int DraftDocEntry
	{
		set => this.ViewModel.DraftDocEntry = value;
	}
}
