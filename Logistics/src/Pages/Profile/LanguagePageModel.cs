/*
 * Lets the user view and change the app's interface language. RefreshData turns the translator's
 * current culture into a UiLanguages name to preselect it, and Save parses that selection back,
 * switches the translator's culture, stores the choice in preferences and navigates back one page.
 */
using banditoth.MAUI.Multilanguage;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System.Globalization;

namespace Logistics.Pages.Profile
{
    public partial class LanguagePageModel : BaseViewModel
    {
        private readonly LegacyMapper _mapper;

        [ObservableProperty]
        public partial string? SelectedLanguage { get; set; }

        public LanguagePageModel(
            FlurlBrabevoClient flurlClientBrabevo,
            FlurlSapClient flurlClientSap,
            LegacyMapper mapper,
            ITranslator translator,
            IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
        }

        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            // For example, a "de" culture becomes "DE", which must match a UiLanguages member name
            // or Enum.Parse throws.
            var culture = Translator.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant();
            var currentLanguage = Enum.Parse<UiLanguages>(culture);
            SelectedLanguage = currentLanguage.ToString();
            return true;
        }

        [RelayCommand]
        public async Task Save()
        {
            UiLanguages chosenLanguage = Enum.Parse<UiLanguages>(this.SelectedLanguage);

            // Only DE and EN change the culture; any other value is still stored below without
            // switching.
            switch (chosenLanguage)
            {
                case UiLanguages.DE:
                    Translator.SetCurrentCulture(new CultureInfo("de"));
                    break;
                case UiLanguages.EN:
                    Translator.SetCurrentCulture(new CultureInfo("en"));
                    break;
            }

            Preferences.Set("__languageCollected", chosenLanguage.ToString());
            // Passing ".." pops back to the previous page with animation.
            await Shell.Current.GoToAsync("..", true);
        }
    }
}
