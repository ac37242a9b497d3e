/*
 * Gives settings pages a shared load, save and close-confirmation flow around a single data
 * provider. Subclasses supply the dirty flag and the error texts. Loading starts from the
 * constructor, saving clears the dirty flag only when the provider reports success, and
 * UpdateIsClosableAsync offers to save before closing.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Server_Control_Panel.Properties;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;

namespace Server_Control_Panel.ViewModels
{
	public abstract class SettingsViewModelBase<TSettings> : SimplifyViewModel, IConfirmClose where TSettings : new()
	{
		private readonly IDataProvider<TSettings> _settingsService;

		/// <summary>
		/// Starts as a default instance, which the new() constraint allows, so Settings is non-null
		/// before loading completes.
		/// </summary>
		private TSettings _settings = new TSettings();

		private IAsyncCommand _loadSettingsCommandAsync;
		private IAsyncCommand _saveSettingsCommandAsync;

		protected abstract bool IsDirty { get; set; }

		protected abstract string LoadErrorMessage { get; }

		protected abstract string SaveErrorMessage { get; }

		public TSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				OnPropertyChanged();
			}
		}

		public bool IsClosable { get; set; }

		public SettingsViewModelBase(IDataProvider<TSettings> settingsService)
		{
			_settingsService = settingsService;

			// Not awaited, so construction finishes before loading does. If a load fails before
			// yielding, LoadErrorMessage is read while the subclass constructor has not run yet.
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
				Settings = await _settingsService.Load();

				success = true;
			}
			catch (Exception)
			{
				MessageBox.Show(this.LoadErrorMessage, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}

			return success;
		}

		private async Task<bool> SaveSettingsAsync()
		{
			// The provider reports failure with a false result. IsDirty is reset only on success,
			// so a failed save still counts as unsaved for the close prompt.
			var success = await _settingsService.Save(Settings);

			if (success == false)
				MessageBox.Show(this.SaveErrorMessage, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			else
				IsDirty = false;

			return success;
		}

		public async Task UpdateIsClosableAsync()
		{
			if (IsDirty)
			{
				var result = MessageBox.Show(Resources.ViewModelDirty, Resources.Save, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);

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
