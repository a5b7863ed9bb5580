using Logistics.Pages;

namespace Logistics.Controls
{
    /// <summary>
    /// Holds Body as an attached property, so that XAML can set <c>controls:BaseContentPage.Body</c>
    /// on any page derived from <see cref="BaseContentPage{TModel}"/>.
    /// </summary>
    public static class BaseContentPage
    {
        public static readonly BindableProperty BodyProperty = BindableProperty.CreateAttached("Body", typeof(View), typeof(BaseContentPage), null,
            propertyChanged: (page, _, body) => ((ContentPage)page).Content = (View)body);

        public static View GetBody(BindableObject page) => (View)page.GetValue(BodyProperty);

        public static void SetBody(BindableObject page, View body) => page.SetValue(BodyProperty, body);
    }

    public partial class BaseContentPage<TModel>
       where TModel : BaseViewModel
    {
        public View Body
        {
            get => BaseContentPage.GetBody(this);
            set => BaseContentPage.SetBody(this, value);
        }
    }
}
