/*
 * Edits four groups of printer settings on one page, and each group is loaded from and saved to
 * its own data provider. Each group's setter moves a handler to the new object, and that handler
 * raises only IsDirty again, so the page's IsDirty stays current as any group changes. Loading
 * starts from the constructor and replaces the groups in a fixed order, while saving stops at the
 * first group that fails. UpdateIsClosableAsync asks about unsaved changes and sets IsClosable
 * from the answer.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using Server_Control_Panel.Models.Settings;
using Server_Control_Panel.Properties;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;

namespace Server_Control_Panel.ViewModels
{
	public class PrintersViewModel : SimplifyViewModel, IConfirmClose
	{
		private readonly IDataProvider<PrinterActionSettings> _printerActionSettingsService;
		private readonly IDataProvider<PrinterNamingSettings> _printerNamingSettingsService;
		private readonly IDataProvider<PrinterExportSettings> _printerExportSettingsService;
		private readonly IDataProvider<PrinterExtendedSettings> _printerExtendedSettingsService;

		private PrinterNamingSettings _printerNamingSettings;
		private PrinterExtendedSettings _printerExtendedSettings;
		private PrinterActionSettings _printerActionSettings;
		private PrinterExportSettingsViewModel _printerExportSettingsViewModel;

		private IAsyncCommand _loadSettingsCommandAsync;
		private IAsyncCommand _saveSettingsCommandAsync;

		public PrinterNamingSettings PrinterNamingSettings
		{
			get { return _printerNamingSettings; }
			set
			{
				// Detaching from the old object matters because loading replaces each group;
				// without it, the discarded object would keep raising IsDirty on this page.
				if (_printerNamingSettings != null) _printerNamingSettings.PropertyChanged -= Settings_IsDirtyChanged;
				if (value != null) value.PropertyChanged += Settings_IsDirtyChanged;
				_printerNamingSettings = value;
				OnPropertyChanged();
			}
		}

		public PrinterExtendedSettings PrinterExtendedSettings
		{
			get { return _printerExtendedSettings; }
			set
			{
				if (_printerExtendedSettings != null) _printerExtendedSettings.PropertyChanged -= Settings_IsDirtyChanged;
				if (value != null) value.PropertyChanged += Settings_IsDirtyChanged;
				_printerExtendedSettings = value;
				OnPropertyChanged();
			}
		}

		public PrinterActionSettings PrinterActionSettings
		{
			get { return _printerActionSettings; }
			set
			{
				if (_printerActionSettings != null) _printerActionSettings.PropertyChanged -= Settings_IsDirtyChanged;
				if (value != null) value.PropertyChanged += Settings_IsDirtyChanged;
				_printerActionSettings = value;
				OnPropertyChanged();
			}
		}

		public PrinterExportSettingsViewModel PrinterExportSettingsViewModel
		{
			get { return _printerExportSettingsViewModel; }
			set
			{
				if (_printerExportSettingsViewModel != null) _printerExportSettingsViewModel.PropertyChanged -= Settings_IsDirtyChanged;
				if (value != null) value.PropertyChanged += Settings_IsDirtyChanged;
				_printerExportSettingsViewModel = value;
				OnPropertyChanged();
			}
		}

		public bool IsDirty
		{
			// True when any group has unsaved changes. It assumes all four groups are non-null,
			// which the constructor arranges before loading.
			get { return _printerActionSettings.IsDirty || _printerExtendedSettings.IsDirty || _printerNamingSettings.IsDirty || _printerExportSettingsViewModel.IsDirty; }
		}

		public bool IsClosable { get; set; }

		public PrintersViewModel(IDataProvider<PrinterActionSettings> printerActionSettingsService, IDataProvider<PrinterNamingSettings> printerNamingSettingsService, IDataProvider<PrinterExportSettings> printerExportSettingsService, IDataProvider<PrinterExtendedSettings> printerExtendedSettingsService)
		{
			_printerActionSettingsService = printerActionSettingsService;
			_printerNamingSettingsService = printerNamingSettingsService;
			_printerExportSettingsService = printerExportSettingsService;
			_printerExtendedSettingsService = printerExtendedSettingsService;

			// These placeholders are set before loading, so IsDirty and the bindings have objects
			// to read while loading runs or if it fails.
			PrinterActionSettings = new PrinterActionSettings();
			PrinterExtendedSettings = new PrinterExtendedSettings();
			PrinterNamingSettings = new PrinterNamingSettings();
			PrinterExportSettingsViewModel = new PrinterExportSettingsViewModel();

			// Loading is started without awaiting, so the constructor returns before it finishes
			// and the placeholders stay visible until then.
			LoadSettingsCommandAsync.ExecuteAsync(null);
		}

		#region Command Properties

		public IAsyncCommand LoadSettingsCommandAsync
		{
			get { return _loadSettingsCommandAsync ?? (_loadSettingsCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => LoadSettingsAsync())); }
		}

		public IAsyncCommand SaveSettingsCommandAsync
		{
			get { return _saveSettingsCommandAsync ?? (_saveSettingsCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => SaveSettingsAsync())); }
		}

		#endregion

		private async Task<bool> LoadSettingsAsync()
		{
			var success = false;
			try
			{
				PrinterNamingSettings = await _printerNamingSettingsService.Load();
				PrinterExtendedSettings = await _printerExtendedSettingsService.Load();
				PrinterActionSettings = await _printerActionSettingsService.Load();
				// The export group is set on the existing wrapper rather than replacing the
				// wrapper, so this page's subscription to it stays in place.
				PrinterExportSettingsViewModel.Settings = await _printerExportSettingsService.Load();

				success = true;
			}
			catch (Exception)
			{
				// An exception from any of the four loads ends up here. Groups loaded before the
				// failure keep their new values, and the groups after it keep their previous
				// objects.
				MessageBox.Show(Resources.LoadPrinterSettingsFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}

			return success;
		}

		private async Task<bool> SaveSettingsAsync()
		{
			var success = false;

			// The && operator short-circuits, so a failed save skips every group after it, while
			// the groups saved earlier stay saved.
			var intermediateSave = (await _printerNamingSettingsService.Save(PrinterNamingSettings) &&
									await _printerExtendedSettingsService.Save(PrinterExtendedSettings) &&
									await _printerActionSettingsService.Save(PrinterActionSettings)
								   );
			// The export group is saved only when the first three saves succeeded, and one message
			// covers a failure at any step.
			if (intermediateSave && (await _printerExportSettingsService.Save(PrinterExportSettingsViewModel.Settings)))
				success = true;
			else
				MessageBox.Show(Resources.SavePrinterSettingsFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);


			return success;
		}

		private void Settings_IsDirtyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only IsDirty is forwarded, so other changes inside a group don't reach this view
			// model's listeners.
			if (e.PropertyName == nameof(IsDirty))
				OnPropertyChanged(nameof(IsDirty));
		}

		public async Task UpdateIsClosableAsync()
		{
			if (IsDirty)
			{
				// Cancel is the default button. The three answers map to saving and then closing,
				// closing without saving, or staying open.
				var result = MessageBox.Show(Resources.ViewModelDirty, Resources.Save, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);

				// On Yes, closing is allowed only if every group saved successfully.
				if (result == MessageBoxResult.Yes)
					IsClosable = await SaveSettingsAsync();
				else if (result == MessageBoxResult.No)
					IsClosable = true;
				else
					IsClosable = false;
			}
			else
				IsClosable = true;
		}
	}
}
