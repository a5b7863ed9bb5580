/*
 * Login page view: passes its injected page model to the base page, then builds its XAML-defined
 * controls.
 */
using Logistics.Controls;
namespace Logistics.Pages;

public partial class LoginPage : BaseContentPage<LoginPageModel>
{
	public LoginPage(LoginPageModel vm) : base(vm)
	{
		InitializeComponent();
    }

}
