/*
 * Wraps an API packaging record for data binding; every property but PickQuantity reads straight
 * through to the wrapped model.
 */
using System.ComponentModel;

namespace Logistics.Models.Picklist;

public class ProductAllocationPackaging(ProductAllocationPackagingApi apiModel) : INotifyPropertyChanged
{
    public int PackagingEntry => apiModel.PackagingEntry;
    public int ProductAllocationId => apiModel.ProductAllocationId;
    public int ProductBarcodeId => apiModel.ProductBarcodeId;
    /// <summary>
    /// Seeded once from the API value; later edits stay in this field and never reach apiModel,
    /// whose PickQuantity is not read again.
    /// </summary>
    private int pickQuantity = apiModel.PickQuantity;
    public int PickQuantity
    {
        get => pickQuantity;
        set
        {
            pickQuantity = value;
            OnPropertyChanged(nameof(PickQuantity));
        }
    }
    public DateTime PickDate => apiModel.PickDate;
    public int UserId => apiModel.UserId;
    
    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
