/*
 * Holds the one content view model the window shows and swaps it when a view is chosen. Before
 * each switch, UpdateViewAsync passes the current view model to _confirmClose. Only when that
 * returns true does it build a new view model for the requested ViewType, each with its own new
 * data accessor. The licensing tester is the one object that is kept and reused across switches.
 * The constructor opens on the configuration view.
 */
using System.Threading.Tasks;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.Licensing.Models.NetworkLicenseConnectionTesters;
using Beldemex.Library.NetworkLicenseConnectionTesters;
using Beldemex.Library.RegistryAccess.Scanning;
using Custom_Controls.About;
using Custom_Controls.Licensing;
using Custom_Controls.Logging;

namespace ScanningServer.ViewModels
{
    /// <summary>
    /// ViewModel for the view.
    /// </summary>
    public class MainViewModel : SimplifyViewModel
    {
        private SimplifyViewModel _selectedViewModel;

        private IAsyncCommand _updateViewCommandAsync;

        /// <summary>
        /// The ViewModel that will be shown based on the view selection of the application.
        /// </summary>
        public SimplifyViewModel SelectedViewModel
        {
            get { return _selectedViewModel; }
            set{ _selectedViewModel = value;OnPropertyChanged();}
        }

        private readonly ConfirmViewModelClose _confirmClose = new ConfirmViewModelClose();

        /// <summary>
        /// Created once per MainViewModel, so every LicensingViewModel built by a switch shares
        /// this same tester.
        /// </summary>
        private readonly INetworkLicenseConnectionTester _connectionTester = new LMXLicenseConnectionTester();

        /// <summary>
        /// Constructor.
        /// </summary>
        public MainViewModel()
        {
            // The returned task is not awaited, so SelectedViewModel may still be null when the
            // constructor returns. The first close check then gets that null.
            UpdateViewCommandAsync.ExecuteAsync(ViewType.Configuration);
        }

        #region bindable commands

        /// <summary>
        /// Updates the displayed ViewModel based on the ViewType that is passed in.
        /// </summary>
        public IAsyncCommand UpdateViewCommandAsync
        {
            get { return _updateViewCommandAsync ?? (_updateViewCommandAsync = new ExecuteTemplatedConsoleCommandAsync<ViewType, bool>(type => UpdateViewAsync(type))); }
        }

        #endregion        

        #region command methods
        private async Task<bool> UpdateViewAsync(ViewType view)
        {
            bool success = false;
            // When the check returns false, the current view model stays shown and the method
            // returns false without reading view.
            if (await _confirmClose.Close(SelectedViewModel))
            {
                success = true;
                switch (view)
                {
                    case ViewType.Configuration:
                        SelectedViewModel = new ConfigurationViewModel(new ServerSettingsRegistryAccessor());
                        break;
                    case ViewType.Profiles:
                        SelectedViewModel = new ProfilesViewModel(new ProfilesRegistryAccessor(ScanningServer.Properties.Resources.NewScanProfileName));
                        break;
                    case ViewType.Users:
                        SelectedViewModel = new UsersViewModel(new UsersRegistryAccessor());
                        break;
                    case ViewType.Licensing:
                        SelectedViewModel = new LicensingViewModel(_connectionTester);
                        break;
                    case ViewType.Logging:
                        // Logging is the one view built through an awaited async factory, so
                        // SelectedViewModel changes only after the factory finishes.
                        SelectedViewModel = await LoggingViewModel.CreateAsync();
                        break;
                    case ViewType.About:
                        SelectedViewModel = new AboutViewModel(new ServerSettingsRegistryAccessor());
                        break;
                    // An unlisted value such as (ViewType)9 returns false. The close check above
                    // has already run by then, and the old view model stays shown.
                    default:
                        success = false;
                        break;
                }
            }
            return success;
        }
        #endregion
    }
}
