using ScanningServer.Properties;
using System;
using System.Threading.Tasks;
using System.Windows;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;
using Beldemex.Library.RegistryAccess.Scanning;

namespace ScanningServer.ViewModels
{
    /// <summary>
    /// ViewModel for the config.
    /// </summary>
    public class ConfigurationViewModel : SimplifyViewModel, IConfirmClose
    {
        private readonly IDataProvider<ScanningServerSettings> _settingsService;
        private ScanningServerSettings _settings;

        private IAsyncCommand _loadSettingsCommandAsync;
        private IAsyncCommand _saveSettingsCommandAsync;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigurationViewModel(IDataProvider<ScanningServerSettings> settingsService)
        {
            _settingsService = settingsService;
            // The load task is not awaited, so Settings stays null until it completes and any
            // exception after the first await surfaces only through the command.
            LoadSettingsCommandAsync.ExecuteAsync(null);
        }

        #region bindable variables

        /// <summary>
        /// The data for this view model.
        /// </summary>
        public ScanningServerSettings Settings
        {
            get{return _settings;}
            private set{_settings = value; OnPropertyChanged();}
        }

        /// <summary>
        /// Whether the view may be closed without losing unsaved changes.
        /// </summary>
        public bool IsClosable { get; set; }

        #endregion

        #region bindable commands

        /// <summary>
        /// Loads the settings upon load of the view
        /// </summary>
        public IAsyncCommand LoadSettingsCommandAsync
        {
            get { return _loadSettingsCommandAsync ?? (_loadSettingsCommandAsync = new ExecuteConsoleCommandAsync<bool>(() =>LoadSettingsAsync()));}
        }

        /// <summary>
        /// Saves the settings
        /// </summary>
        public IAsyncCommand SaveSettingsCommandAsync
        {
            get { return _saveSettingsCommandAsync ?? (_saveSettingsCommandAsync = new ExecuteConsoleCommandAsync<bool>(()=> SaveSettingsAsync()));}
        }

        #endregion

        #region Command Methods
        /// <summary>
        /// Loads the settings from the proper provider
        /// </summary>
        /// <returns></returns>
        private async Task<bool> LoadSettingsAsync()
        {
            bool success = true;
            try
            {
                // Only InvalidOperationException is handled here; any other exception from the
                // provider propagates out of this method.
                Settings = await _settingsService.Load();
            }
            catch (InvalidOperationException)
            {
                success = false;
                MessageBox.Show(Resources.ConfigurationLoadFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            return success;
        }

        /// <summary>
        /// Saves the settings to the proper provider
        /// </summary>
        /// <returns></returns>
        private async Task<bool> SaveSettingsAsync()
        {
            // A false result from the provider is the only failure signal handled here; an
            // exception propagates to the caller.
            bool success = await _settingsService.Save(Settings);
            
            if (!success)
            {
                MessageBox.Show(Resources.ConfigurationSaveFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            return success;
        }

        /// <summary>
        /// Checks if the ViewModel is dirty and prompts the user to confirm close if it is 
        /// </summary>
        /// <returns></returns>
        public async Task UpdateIsClosableAsync()
        {
            // Settings is null until the initial load completes, and stays so when it fails:
            // there is nothing unsaved then.
            if (Settings != null && Settings.IsDirty)
            {
                MessageBoxResult result = MessageBox.Show(Resources.SettingsDirtyClose, Resources.Save, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel);
                // Yes closes only when the save succeeds; Cancel or closing the dialog keeps the
                // view.
                if (result == MessageBoxResult.Yes)
                {
                    IsClosable = await SaveSettingsAsync();
                }
                else if (result == MessageBoxResult.No)
                {
                    IsClosable = true;
                }
                else
                {
                    IsClosable = false;
                }
            }
            else
            {
                IsClosable = true;
            }
        }
        #endregion

    }
}
