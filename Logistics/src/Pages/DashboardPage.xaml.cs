/*
 * Code-behind for the dashboard page: each tab button passes its CommandParameter, cast to
 * PermissionEnum, to the view model's ButtonPressed through the dispatcher, and the burger-menu
 * button toggles the drawer.
 */
using Logistics.Services;
using System;
using System.Numerics;
using Logistics.Controls;
using Logistics.Controls.Drawer;
using Logistics.Models;
using static System.Net.Mime.MediaTypeNames;
using System.CodeDom.Compiler;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Dispatching;
using UraniumUI.Material.Controls;

namespace Logistics.Pages
{
    public partial class DashboardPage : BaseContentPage<DashboardPageModel>
    {
        public DashboardPage(DashboardPageModel vm) : base(vm)
        {
            this.InitializeComponent();
        }
        private void OnTabbed(object sender, EventArgs eventArgs)
        {
            // Taps while the page is busy are dropped, not queued.
            if (this.IsBusy)
                return;
            var param = ((ButtonView)sender).CommandParameter;
            // The handler returns without awaiting the task that DispatchAsync returns.
            this.Dispatcher.DispatchAsync(async () =>
            {
                await this.ViewModel.ButtonPressed((PermissionEnum)param);
            });
        }

        private void OnBurgerMenu_OnClicked(object sender, EventArgs e)
        {
            this.ToggleDrawer();
        }
    }
}
