/*
 * Backs the profile page. On each refresh it copies user details from the shared auth state,
 * derives a time-based support code from the account id and rebuilds the button list. Button
 * presses arrive through the generated ButtonPressed command and either navigate by Shell route or
 * run an account action. Password change opens the login host's password-update page in a web
 * authenticator session. Logout asks the identity provider to end the session, then clears local
 * auth state and the stored realm and swaps in an anonymous shell.
 */
using System.Collections.ObjectModel;
using System.Net.Http.Headers;
using System.Runtime;
using System.Text;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Logistics.Controls;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Services;
using Flurl;
using Flurl.Http;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using Microsoft.Maui.Authentication;
using OtpNet;


namespace Logistics.Pages.Profile;

public partial class ProfilePageModel : BaseViewModel
{

	[ObservableProperty] public string userName;
	[ObservableProperty] public string publicId;
	[ObservableProperty] public string sapUser;
	[ObservableProperty] public string supportCode;
	[ObservableProperty] public ObservableCollection<ListButtonCell> listButtons;
	
	private readonly LegacyMapper _mapper;
	private readonly IHubService _hubService;
	private TimeSpan progress;
	private OidcClient _oidcClient;

	public ProfilePageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator,
		OidcClient oidcClient, IBarcodeService barcodeService, IHubService hubService)
		: base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
	{
		_oidcClient = oidcClient;
		_mapper = mapper;
		_hubService = hubService;
	}


	/// <summary>
	/// Ignores origin and always returns true; the button list is replaced by a new collection
	/// rather than edited in place.
	/// </summary>
	protected override async Task<bool> RefreshData(OriginEnum origin)
	{
		UpdateUserDetails();
		GenerateSupportCode();
		ListButtons = new ObservableCollection<ListButtonCell>(CreateListButtons());

		return true;
	}

	[RelayCommand]
	public async Task ButtonPressed(ListButtonTypeEnum parameter)
	{
		switch (parameter)
        {
			case ListButtonTypeEnum.ico_200_barcode:
                await Shell.Current.GoToAsync(nameof(ScannerHardwarePage));
				break;
			case ListButtonTypeEnum.ico_133_language:
				await Shell.Current.GoToAsync(nameof(LanguagePage));
				break;
			case ListButtonTypeEnum.ico_179_wrench_maintanance:
				await Shell.Current.GoToAsync(nameof(SettingsPage));
				break;
			case ListButtonTypeEnum.ico_129_security:
				await ChangePassword();
				break;
			case ListButtonTypeEnum.ico_177_sad_smiley:
				await CloseAccount();
				break;
			case ListButtonTypeEnum.ico_171_close:
				await Logout();
				break;
		}
	}

	private void UpdateUserDetails()
	{
		// Missing values become empty strings so bindings never receive null; the SAP user is
		// upper-cased.
		UserName = FlurlBrabevoClient.AuthState.UserName ?? "";
		PublicId = FlurlBrabevoClient.AuthState.PreferredUsername ?? "";
		SapUser = FlurlBrabevoClient.AuthState.SapUserName?.ToUpper() ?? "";
	}

	private void GenerateSupportCode()
	{
		// Seeds the TOTP with the UTF-8 bytes of the external account id, using a 43200-second
		// step, so the code stays the same for each 12-hour window. A null id makes GetBytes throw
		// out of RefreshData.
		var totp = new Totp(System.Text.Encoding.UTF8.GetBytes(FlurlBrabevoClient.AuthState.AccountIdExt), 43200);
		SupportCode = totp.ComputeTotp();
	}

	private List<ListButtonCell> CreateListButtons()
	{
		// The scanner and settings cases handled in ButtonPressed get no entry here.
		ListButtonCell[] buttons = {
			new(ListButtonTemplateTypeEnum.MultiLine, ListButtonTypeEnum.ico_133_language, Translator.GetTranslation("Language")),
			new(ListButtonTemplateTypeEnum.MultiLine, ListButtonTypeEnum.ico_129_security, Translator.GetTranslation("ChangePasswort")),
			new(ListButtonTemplateTypeEnum.MultiLine, ListButtonTypeEnum.ico_177_sad_smiley, 22, Translator.GetTranslation("DeleteAccount")),
			new(ListButtonTemplateTypeEnum.MultiLine, ListButtonTypeEnum.ico_171_close, 22, Translator.GetTranslation("Logout")),
		};

		return new List<ListButtonCell>(buttons);
	}

	private async Task ChangePassword()
	{
		try
		{
			// The realm comes from the "__realm" preference, which Logout clears; if it is absent,
			// the realm path segment is empty.
			var realm = Preferences.Get("__realm", string.Empty);
            var authority = $"{OidAuthState.LoginHost}/auth/realms/{realm}";
			// kc_action=UPDATE_PASSWORD asks the server for its password-update form instead of a
			// plain login.
			var loginUrl = $"{authority}/protocol/openid-connect/auth?client_id={Constants.ClientId}&redirect_uri={Constants.RedirectUri}&response_type=code&scope=openid&kc_action=UPDATE_PASSWORD";

			var request = new WebAuthenticatorOptions
			{
				Url = new Uri(loginUrl),
				CallbackUrl = new Uri(Constants.RedirectUri),
                PrefersEphemeralWebBrowserSession = true
            };

            var response = await WebAuthenticator.Default.AuthenticateAsync(request);
		}
		catch
		{
			// Any failure, including the user closing the browser, ends the command silently.
			return;
		}
	}

	private async Task CloseAccount()
	{
		
	}

	private async Task Logout()
	{
		var token = Preferences.Get("__identity_token", null);
		try
		{
			// With a null token, Remove drops the id_token_hint parameter instead of sending it
			// empty.
			var restRequestUri = _oidcClient.EndSessionEndpoint().SetQueryParam("id_token_hint", token, Flurl.NullValueHandling.Remove);
			// AllowAnyHttpStatus keeps error statuses from throwing; the response is not
			// inspected.
			var result = await restRequestUri.AllowAnyHttpStatus().GetAsync();
		}
		catch
		{
		}
		// Local logout runs whether or not the end-session call succeeded.
		FlurlBrabevoClient.AuthState.Logout();
		Preferences.Set("__realm", null);

		// Replacing MainPage with AnonymousShell discards the signed-in navigation stack.
		Application.Current.MainPage = new AnonymousShell();
	}
}
