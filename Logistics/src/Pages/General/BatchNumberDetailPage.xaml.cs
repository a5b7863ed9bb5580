/*
 * Receives navigation query parameters for a batch number detail view and forwards each one to the
 * page's view model. Each QueryProperty attribute maps a query key to a setter-only property. The
 * bool and plain string values pass straight through, while numeric and enum values arrive as
 * strings and are parsed before being stored.
 */
using PrineVia.Core;
using System;
using Logistics.Controls;

namespace Logistics.Pages.General;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty(nameof(ItemCode), "itemcode")]
    [QueryProperty(nameof(Code), "code")]
    [QueryProperty(nameof(Removeable), "removeable")]
    [QueryProperty(nameof(PosNumber), "pos")]
    [QueryProperty(nameof(DocEntry), "docEntry")]
    [QueryProperty(nameof(SapObjectType), "objType")]
    [QueryProperty(nameof(DraftPosNumber), "draftPosNumber")]
    [QueryProperty(nameof(DraftEntry), "draftEntry")]
    [QueryProperty(nameof(LineNum), "lineNum")]
    [QueryProperty(nameof(Quantity), "qty")]
    [QueryProperty(nameof(PicklistEntry), "picklistEntry")]
    [QueryProperty(nameof(PackageNum), "packageNum")]
    [QueryProperty(nameof(IsReturn), "isReturn")]

    public partial class BatchNumberDetailPage : BaseContentPage<BatchNumberDetailPageModel>
    {
        /// <summary>
        /// The injected view model goes to the base page before the XAML is loaded.
        /// </summary>
        public BatchNumberDetailPage(BatchNumberDetailPageModel vm)
            : base(vm)
        {
            InitializeComponent();
        }

        public string ItemCode { set => ViewModel.ItemCode = value; }
        public string Code { set => ViewModel.Code = value; }
        public bool Removeable { set => ViewModel.Removeable = value; }
        /// <summary>
        /// A null value is skipped, so the view model keeps its current value. "12" becomes 12, and
        /// non-numeric text makes int.Parse throw a FormatException.
        /// </summary>
        public string DocEntry { set { if (value is not null) { ViewModel.DocEntry = int.Parse(value); } } }
        /// <summary>
        /// Enum.Parse matches member names case-sensitively or accepts numeric strings, and throws
        /// for anything else.
        /// </summary>
        public string SapObjectType { set { if (value is not null) { ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value); } } }
        public string PosNumber { set { if (value is not null) { ViewModel.PosNumber = int.Parse(value); } } }
        public string DraftPosNumber { set { if (value is not null) { ViewModel.DraftPosNumber = int.Parse(value); } } }
        public string DraftEntry { set { if (value is not null) { ViewModel.DraftEntry = int.Parse(value); } } }
        public string LineNum { set { if (value is not null) { ViewModel.LineNum = int.Parse(value); } } }
        /// <summary>
        /// double.Parse uses the current culture, so "2.5" reads as 2.5 only where the dot is the
        /// decimal separator.
        /// </summary>
        public string Quantity { set { if (value is not null) { ViewModel.Quantity = double.Parse(value); } } }
        public string PicklistEntry { set { if (value is not null) { ViewModel.PicklistEntry = int.Parse(value); } } }
        public string PackageNum { set { if (value is not null) { ViewModel.PackageNum = int.Parse(value); } } }
        public bool IsReturn { set => ViewModel.IsReturn = value; }

    }
