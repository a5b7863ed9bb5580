/*
 * Holds the dependency-injection container in a static property, records version history, opens on
 * the splash page taken from that container and keeps a static flag that shows whether the app is
 * asleep.
 */
using Logistics.Pages;

namespace Logistics
{
    public partial class App : Application
    {
        public static IServiceProvider ServiceProvider { get; set; }
        /// <summary>
        /// Only this class can write it: OnSleep sets it to true and OnResume sets it back to
        /// false.
        /// </summary>
        public static bool IsSuspended { get; private set; }
        public static DashboardPageModel DashboardInstance { get; set; }

        public App(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
            InitializeComponent();

            VersionTracking.Track();
            var build = VersionTracking.CurrentBuild;

            MainPage = serviceProvider.GetRequiredService<SplashPage>();
        }

        protected override Window CreateWindow(IActivationState activationState)
        {
            // The window wraps whatever MainPage the constructor set, so the splash page is shown
            // first.
            return new Window(MainPage); ;
        }

        protected override void OnSleep() => IsSuspended = true;

        protected override void OnResume() => IsSuspended = false;
    }
}
