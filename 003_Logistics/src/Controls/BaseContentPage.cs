using Logistics.Pages;

namespace Logistics.Controls
{
    public partial class BaseContentPage<TModel>
       where TModel : BaseViewModel
    {
        public static readonly BindableProperty BodyProperty = BindableProperty.Create(nameof(Body), typeof(View), typeof(BaseContentPage<TModel>),
            propertyChanged: (page, _, body) => ((ContentPage)page).Content = (View)body);

        public View Body
        {
            get => (View)GetValue(BodyProperty);
            set => SetValue(BodyProperty, value);
        }
    }
}
