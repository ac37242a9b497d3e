using Server_Control_Panel.Models;
using Server_Control_Panel.Models.Settings;
using Server_Control_Panel.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;

namespace Server_Control_Panel.ViewModels
{
    /// <summary>
    /// Denial page. It implements IConfirmClose so the window and view switching can ask about
    /// unsaved changes first.
    /// </summary>
    public class DenialViewModel : SimplifyViewModel, IConfirmClose
    {
        private readonly IDataProvider<DenialSettings> _denialSettingsService;
        private readonly NameGenerator _driverNameGenerator = new NameGenerator(Resources.DeniedDriver);

        private DenialSettings _settings;
        private Driver _selectedDriver;

        private IAsyncCommand _loadSettingsCommandAsync;
        private IAsyncCommand _saveSettingsCommandAsync;

        private ICommand _addDeniedDriverCommand;
        private ICommand _deleteDeniedDriversCommand;

        public DenialSettings Settings
        {
            get { return _settings; }
            // The old instance is unhooked and the new one hooked, so a replaced settings object
            // no longer raises events into this view model.
            set
            {
                if (_settings != null)
                {
                    _settings.PropertyChanged -= Settings_PropertyChanged;
                }
                if (value != null)
                {
                    value.PropertyChanged += Settings_PropertyChanged;
                }

                _settings = value;
                // An empty property name tells WPF that every property changed, so all bindings
                // re-read the new object.
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Pass-through properties assume Settings is never null. The constructor assigns an empty
        /// instance before any load.
        /// </summary>
        public bool DenyLocalPrinters
        {
            get { return Settings.DenyLocalPrinters; }
            set { Settings.DenyLocalPrinters = value; }
        }

        public bool DenyNetworkPrinters
        {
            get { return Settings.DenyNetworkPrinters; }
            set { Settings.DenyNetworkPrinters = value; }
        }

        public ObservableCollectionEx<Driver> DeniedDrivers
        {
            get { return Settings.DeniedDrivers; }
        }

        public Driver SelectedDriver
        {
            get { return _selectedDriver; }
            set { _selectedDriver = value; }
        }

        /// <summary>
        /// Leaves out the selected driver so that its own name is not treated as a duplicate while
        /// it is being edited.
        /// </summary>
        public IEnumerable<string> DeniedDriverInvalidNames
        {
            get { return DeniedDrivers.Where(d => d != SelectedDriver).Select(d => d.Name); }
        }

        /// <summary>
        /// Edits of a driver already in the list mark only the list dirty, not the settings.
        /// </summary>
        public bool IsDirty { get { return Settings.IsDirty || DeniedDrivers.IsDirty; } }

        #region IConfirmClose
        public bool IsClosable { get; set; }
        #endregion

        public DenialViewModel(IDataProvider<DenialSettings> denialSettingsService)
        {
            _denialSettingsService = denialSettingsService;

            Settings = new DenialSettings();
            // Not awaited. Until the load finishes, the page shows the empty instance. On failure
            // it keeps that instance and a message box is shown.
            LoadSettingsCommandAsync.ExecuteAsync(null);
        }

        #region Commands
        public IAsyncCommand LoadSettingsCommandAsync
        {
            get
            {
                return _loadSettingsCommandAsync
                    ?? (_loadSettingsCommandAsync = new ExecuteConsoleCommandAsync<bool>(() =>
                    {
                        return LoadSettingsAsync();
                    }));
            }
        }

        public IAsyncCommand SaveSettingsCommandAsync
        {
            get
            {
                return _saveSettingsCommandAsync
                    ?? (_saveSettingsCommandAsync = new ExecuteConsoleCommandAsync<bool>(() =>
                    {
                        return SaveSettingsAsync();
                    }));
            }
        }

        public ICommand AddDeniedDriverCommand
        {
            get
            {
                return _addDeniedDriverCommand
                    ?? (_addDeniedDriverCommand = new ExecuteConsoleCommand((args) =>
                    {
                        AddDeniedDriver();
                    }));
            }
        }

        public ICommand DeleteDeniedDriversCommand
        {
            get
            {
                return _deleteDeniedDriversCommand
                    ?? (_deleteDeniedDriversCommand = new ExecuteTemplatedConsoleCommand<IEnumerable>((drivers) =>
                    {
                        DeleteDeniedDrivers(drivers);
                    }));
            }
        }
        #endregion

        #region Internal Methods
        private async Task<bool> LoadSettingsAsync()
        {
            bool success = false;
            try
            {
                Settings = await _denialSettingsService.Load();
                success = true;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.LoadDenialSettingsFail,
                    Resources.Error,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            return success;
        }

        private async Task<bool> SaveSettingsAsync()
        {
            bool success = await _denialSettingsService.Save(Settings);
            if (!success)
            {
                MessageBox.Show(Resources.SaveDenialSettingsFail,
                    Resources.Error,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
            return success;
        }

        private void AddDeniedDriver()
        {
            // The generated name differs from every name already in the list. The new entry goes
            // to the top.
            string uniqueName = _driverNameGenerator.GenerateName(DeniedDrivers.Select(d => d.Name));
            DeniedDrivers.Insert(0, new Driver() { Name = uniqueName, IsDenied = true });
        }

        private void DeleteDeniedDrivers(IEnumerable drivers)
        {
            // The selection is copied first, so removing items cannot change the sequence being
            // walked.
            foreach (var driver in drivers.OfType<Driver>().ToList())
            {
                DeniedDrivers.Remove(driver);
            }
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwarded under the same name, which matches the pass-through properties such as
            // DenyLocalPrinters.
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Yes closes only if the save succeeds. No discards the edits. Cancel, or dismissing the
        /// box (default Cancel), keeps the view open. A clean view is always closable.
        /// </summary>
        public async Task UpdateIsClosableAsync()
        {
            if (IsDirty)
            {
                var result = MessageBox.Show(
                    Resources.ViewModelDirty,
                    Resources.Save,
                    MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question,
                    MessageBoxResult.Cancel);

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
