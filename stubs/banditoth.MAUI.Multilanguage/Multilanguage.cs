// Stand-in for banditoth.MAUI.Multilanguage: written from how the app calls it; texts come from the
// ResourceManager the app start hands to UseMultilanguage, and bound texts follow SetCurrentCulture.
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using banditoth.MAUI.Multilanguage.Interfaces;
using banditoth.MAUI.Multilanguage.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

namespace banditoth.MAUI.Multilanguage.Interfaces
{
    public interface ITranslator
    {
        CultureInfo CurrentCulture { get; }
        string GetTranslation(string key);
        void SetCurrentCulture(CultureInfo culture);
    }
}

namespace banditoth.MAUI.Multilanguage.Services
{
    /// <summary>The one app-wide translator; a missing key or resource yields the key itself.</summary>
    public class Translator : ITranslator, INotifyPropertyChanged
    {
        public static Translator Current { get; } = new();
        public ResourceManager Resources { get; set; }
        public CultureInfo CurrentCulture { get; private set; } = CultureInfo.CurrentUICulture;
        public event PropertyChangedEventHandler PropertyChanged;

        public string GetTranslation(string key)
        {
            try { return Resources?.GetString(key, CurrentCulture) ?? key; }
            catch (Exception) { return key; }
        }

        public void SetCurrentCulture(CultureInfo culture)
        {
            CurrentCulture = culture;
            PropertyChanged?.Invoke(this, new(nameof(CurrentCulture)));
        }
    }
}

namespace banditoth.MAUI.Multilanguage
{
    public static class MultilanguageExtensions
    {
        /// <summary>Registers Translator.Current as ITranslator over the app's resources.</summary>
        public static MauiAppBuilder UseMultilanguage(this MauiAppBuilder builder, ResourceManager resources, CultureInfo culture = null)
        {
            Translator.Current.Resources = resources;
            if (culture != null) Translator.Current.SetCurrentCulture(culture);
            builder.Services.AddSingleton<ITranslator>(Translator.Current);
            return builder;
        }
    }

    /// <summary>{Translation Key}: a binding whose text is re-read whenever the culture changes.</summary>
    [ContentProperty(nameof(Key))]
    public class TranslationExtension : IMarkupExtension<BindingBase>, IValueConverter
    {
        public string Key { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider) =>
            new Binding(nameof(Translator.CurrentCulture), BindingMode.OneWay, this, source: Translator.Current);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture) => Translator.Current.GetTranslation(Key);
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
        public static implicit operator BindingBase(TranslationExtension extension) => extension.ProvideValue(null);
    }

    [ContentProperty(nameof(Text))]
    public class TranslateExtension : TranslationExtension
    {
        public string Text { get => Key; set => Key = value; }
    }

    public class MultiLanguageExtension : TranslationExtension { }
}
