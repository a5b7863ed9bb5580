using System.ComponentModel.DataAnnotations;
using Logistics.Controls;
using PopupXAML = Mopups.Pages;

namespace Logistics.Pages.Counting;

[QueryProperty(nameof(DocEntry), "docEntry")]
public partial class CountingPage : BaseContentPage<CountingPageModel>
{
    
}
