using Custom_Controls.About;
using Custom_Controls.Licensing;
using Custom_Controls.Logging;
using Server_Control_Panel.Models;
using Server_Control_Panel.Models.Services;
using Server_Control_Panel.Models.Settings;
using System;
using System.Threading.Tasks;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;
using Beldemex.Library.Licensing.Models.NetworkLicenseConnectionTesters;
using Beldemex.Library.ScrewDriverFiles;

namespace Server_Control_Panel.ViewModels
{
    /// <summary>
    /// Root view model holding the one current page. The registry services are created once and
    /// shared by every page built later.
    /// </summary>
    public class MainViewModel : SimplifyViewModel
    {
        #region Private Field Variables
        private readonly ConfirmViewModelClose _confirmClose = new ConfirmViewModelClose();

        private readonly ScrewDriverFileSourceFactory _fileSourceFactory = new ScrewDriverFileSourceFactory();

        private readonly IDataProvider<PrinterActionSettings> _printerActionSettingsService = new RegistryPrinterActionSettingsService();
        private readonly IDataProvider<PrinterNamingSettings> _printerNamingSettingsService = new RegistryPrinterNamingSettingsService();
        private readonly IDataProvider<PrinterExportSettings> _printerExportSettingsService = new RegistryPrinterExportSettingsService();
        private readonly IDataProvider<PrinterExtendedSettings> _printerExtendedSettingsService = new RegistryPrinterExtendedSettingsService();
        private readonly IDataProvider<DenialSettings> _denialSettingsService = new RegistryDenialSettingsService();
        private readonly IDataProvider<AdvancedSettings> _advancedSettingsService = new RegistryAdvancedSettingsService();
        private readonly IDataProvider<GeneralSettings> _generalSettingsService = new RegistryGeneralSettingsService();
        private readonly Beldemex.Library.NetworkLicenseConnectionTesters.INetworkLicenseConnectionTester _connectionTester = new LMXLicenseConnectionTester();

        private SimplifyViewModel _selectedViewModel;

        private IAsyncCommand _updateViewCommandAsync;
        #endregion

        #region Public Facing
        public SimplifyViewModel SelectedViewModel
        {
            get { return _selectedViewModel; }
            set
            {
                _selectedViewModel = value;
                OnPropertyChanged(nameof(SelectedViewModel));
            }
        }
        #endregion

        public MainViewModel()
        {
            // Not awaited. The window opens on the General page once it has been built.
            UpdateViewCommandAsync.ExecuteAsync(ViewType.General);
        }

        #region Commands
        public IAsyncCommand UpdateViewCommandAsync
        {
            get
            {
                return _updateViewCommandAsync
                    ?? (_updateViewCommandAsync = new ExecuteTemplatedConsoleCommandAsync<ViewType, bool>((ViewType type) =>
                    {
                        return UpdateView(type);
                    }));
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Returns false only when the current page refuses to close. An unhandled view type still
        /// returns true and leaves the current page selected.
        /// </summary>
        private async Task<bool> UpdateView(ViewType view)
        {
            bool success = true;

            // The current page is asked first. A Cancel there keeps it and skips the switch
            // entirely.
            if (await _confirmClose.Close(SelectedViewModel))
            {
                switch (view)
                {
                    case ViewType.General:
                        // Every switch builds a new page instance. No page is reused between
                        // visits.
                        SelectedViewModel = new GeneralViewModel(_generalSettingsService);
                        break;
                    case ViewType.Printers:
                        SelectedViewModel = new PrintersViewModel(
                            _printerActionSettingsService,
                            _printerNamingSettingsService,
                            _printerExportSettingsService,
                            _printerExtendedSettingsService);
                        break;
                    case ViewType.Advanced:
                        SelectedViewModel = new AdvancedViewModel(_advancedSettingsService);
                        break;
                    case ViewType.Denial:
                        SelectedViewModel = new DenialViewModel(_denialSettingsService);
                        break;
                    case ViewType.Licensing:
                        SelectedViewModel = new LicensingViewModel(_connectionTester);
                        break;
                    case ViewType.Logging:
                        // Async factories are awaited before assignment, so SelectedViewModel
                        // keeps the previous page until the new one is ready.
                        SelectedViewModel = await LoggingViewModel.CreateAsync();
                        break;
                    case ViewType.About:
                        var aboutFileSource = await _fileSourceFactory.CreateFileSource();
                        SelectedViewModel = new AboutViewModel(aboutFileSource, "SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }
        #endregion
    }
}
