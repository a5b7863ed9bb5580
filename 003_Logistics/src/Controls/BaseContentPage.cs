namespace Logistics.Controls
{
    public partial class BaseContentPage<TViewModel> : ContentPage
       where TViewModel : BaseViewModel
    {
        public BaseContentPage(TViewModel vm)
        {
            this.BindingContext = vm;
        }   
    }
}
