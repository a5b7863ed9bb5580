namespace Logistics
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            GlobalService.DataAccessService.DataFlow.DataFlowParent = GlobalService.DataAccessService;
            GlobalService.DataAccessService.DataFlow.CommandParent = GlobalService.CommandService;

            VersionTracking.Track();
            var build = VersionTracking.CurrentBuild;

            MainPage = new MainPage();
        }

        protected override Window CreateWindow(IActivationState activationState)
        {
            return new Window(MainPage); ;
        }
    }
}
