/*
 * Gives a page a typed view model that is also its binding context, colors the shell bar and page
 * background from the "LornedexBlue" resource at construction, and passes the page lifecycle on to
 * the view model. On appearing, the view model is initialised and then told the view is appearing.
 * On disappearing, it is told the view is going away. The overrides are async void, so errors from
 * these awaited calls are written to standard error and not passed on.
 */
using Logistics.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using UraniumUI.Pages;
using System;
using Logistics.Pages;

namespace Logistics.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseContentPage<TModel> : UraniumContentPage, IKeyHandling
        where TModel : BaseViewModel
    {
        protected TModel ViewModel { get; }

        public virtual void OnKeyHandled(string key)
        {
        }

        protected BaseContentPage(TModel vm)
        {
            this.ViewModel = vm;
            this.BindingContext = this.ViewModel;
            this.SetShellSettings();
            this.SetPageSettings();
        }

        /// <summary>
        /// Sets the shell settings.
        /// </summary>
        private void SetShellSettings()
        {
            // Color of the shell flyout titlebar.
            if (Application.Current.Resources.TryGetValue("LornedexBlue", out var c))
            {
                // If the "LornedexBlue" resource is missing, the shell's own background color is
                // kept.
                Shell.SetBackgroundColor(this, (Color)c);
            }

            // Shows the shells top navigation bar.
            Shell.SetNavBarIsVisible(this, true);

            // Hides the shells bottom tab bar.
            Shell.SetTabBarIsVisible(this, false);
        }

        /// <summary>
        /// Sets the page settings.
        /// </summary>
        private void SetPageSettings()
        {
            // Content page background color.
            if (Application.Current.Resources.TryGetValue("LornedexBlue", out var c))
            {
                // As with the shell color, a missing resource leaves the page's default background
                // in place.
                this.BackgroundColor = (Color)c;
            }
        }

        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                // Init runs on every appearance, not only the first, and must complete before
                // ViewIsAppearing is awaited.
                await this.ViewModel.Init();
                await this.ViewModel.ViewIsAppearing();
            }
            catch (Exception ex)
            {
                // An exception in base.OnAppearing or Init also skips ViewIsAppearing, because all
                // three share one try block.
                Console.Error.WriteLine(ex);
            }
        }

        protected override async void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();

                await this.ViewModel.ViewIsDisappearing();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
        }

        internal void ToggleDrawer()
        {
            // Each call inverts the current flag, so two calls restore the original state.
            this.ViewModel.IsDrawerOpen = !this.ViewModel.IsDrawerOpen;
        }
    }
}
