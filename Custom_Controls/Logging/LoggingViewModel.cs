using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.RegistryAccess;
using Custom_Controls.Properties;

namespace Custom_Controls.Logging
{
    /// <summary>
    /// The suite's logging settings under HKLM\SOFTWARE\Beldemex\Common\Logging, and the log
    /// files of the log folder. Changes are kept until applied; closing asks about unapplied ones.
    /// </summary>
    public class LoggingViewModel : SimplifyViewModel, IConfirmClose
    {
        private const string KEY_PATH = "SOFTWARE\\Beldemex\\Common\\Logging";
        private const string VALUE_ENABLED = "Enabled";
        private const string VALUE_LEVEL = "Level";
        private const string VALUE_DIRECTORY = "Directory";

        /// <summary>
        /// %ProgramData%\Beldemex\Logs, where the suite's programs write their logs.
        /// </summary>
        public static readonly string DefaultDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Beldemex", "Logs");

        private bool _enabled;
        private LoggingLevel _level;
        private string _directory;
        private string _status;
        private IAsyncCommand _applyCommandAsync;
        private IAsyncCommand _zipLogFilesCommandAsync;
        private IAsyncCommand _removeLogFilesCommandAsync;

        private LoggingViewModel()
        {
        }

        /// <summary>
        /// Loads the stored settings; missing values read as off, Warning and the default folder.
        /// </summary>
        public static async Task<LoggingViewModel> CreateAsync()
        {
            var viewModel = new LoggingViewModel();
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, false))
            {
                viewModel.Enabled = await Utilities.GetValueAsync<int>(key, VALUE_ENABLED, 0) == 1;
                viewModel.Level = await Utilities.GetValueAsync<LoggingLevel>(key, VALUE_LEVEL, (int)LoggingLevel.Warning);
                viewModel.Directory = await Utilities.GetValueAsync<string>(key, VALUE_DIRECTORY, DefaultDirectory);
            }
            viewModel.IsDirty = false;
            return viewModel;
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public LoggingLevel Level
        {
            get { return _level; }
            set
            {
                _level = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public string Directory
        {
            get { return _directory; }
            set
            {
                _directory = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// What the last command did, or why it failed.
        /// </summary>
        public string Status
        {
            get { return _status; }
            private set
            {
                _status = value;
                OnPropertyChanged();
            }
        }

        public bool IsDirty { get; private set; }

        public bool IsClosable { get; private set; }

        public IAsyncCommand ApplyCommandAsync
        {
            get { return _applyCommandAsync ?? (_applyCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => ApplyAsync())); }
        }

        public IAsyncCommand ZipLogFilesCommandAsync
        {
            get { return _zipLogFilesCommandAsync ?? (_zipLogFilesCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => RunAsync(ZipLogFiles))); }
        }

        public IAsyncCommand RemoveLogFilesCommandAsync
        {
            get { return _removeLogFilesCommandAsync ?? (_removeLogFilesCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => RunAsync(RemoveLogFiles))); }
        }

        private async Task<bool> ApplyAsync()
        {
            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, true))
                {
                    await Utilities.SetValueAsync(key, VALUE_ENABLED, Enabled ? 1 : 0);
                    await Utilities.SetValueAsync(key, VALUE_LEVEL, (int)Level);
                    await Utilities.SetValueAsync(key, VALUE_DIRECTORY, Directory);
                }
                IsDirty = false;
                Status = Resources.LoggingApplied;
                return true;
            }
            catch (Exception e)
            {
                Status = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs a file command off the calling thread and shows its outcome in Status.
        /// </summary>
        private async Task<bool> RunAsync(Func<string> command)
        {
            try
            {
                Status = await Task.Run(command);
                return true;
            }
            catch (Exception e)
            {
                Status = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Puts the folder's .log files into one new .zip archive in the same folder.
        /// </summary>
        private string ZipLogFiles()
        {
            string zipPath = Path.Combine(Directory, "Logs-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".zip");
            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                foreach (string logFile in System.IO.Directory.GetFiles(Directory, "*.log"))
                    zip.CreateEntryFromFile(logFile, Path.GetFileName(logFile));
            }
            return string.Format(Resources.LoggingZipped, zipPath);
        }

        private string RemoveLogFiles()
        {
            string[] logFiles = System.IO.Directory.GetFiles(Directory, "*.log");
            foreach (string logFile in logFiles)
                File.Delete(logFile);
            return string.Format(Resources.LoggingRemoved, logFiles.Length);
        }

        /// <summary>
        /// Yes applies the changes and closes only when that succeeds, No drops them, Cancel keeps
        /// the pane. Without changes the pane is closable.
        /// </summary>
        public async Task UpdateIsClosableAsync()
        {
            if (IsDirty)
            {
                var result = MessageBox.Show(Resources.LoggingDirty, Resources.Save, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);

                if (result == MessageBoxResult.Yes)
                    IsClosable = await ApplyAsync();
                else
                    IsClosable = result == MessageBoxResult.No;
            }
            else
                IsClosable = true;
        }
    }
}
