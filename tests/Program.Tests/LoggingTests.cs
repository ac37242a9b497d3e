using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Custom_Controls.Logging;
using Xunit;
using MainViewModel = Simplify_Suite_Logging.ViewModels.MainViewModel;

namespace Program.Tests
{
    public class LoggingTests
    {
        private const string LoggingKey = "SOFTWARE\\Beldemex\\Common\\Logging";
        /// <summary>
        /// A new random folder for each test instance, so log files from different tests never mix.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public LoggingTests()
        {
            TestRegistry.Clear();
        }

        [Fact]
        public void The_program_loads_the_stored_logging_settings_and_version()
        {
            TestRegistry.Write(LoggingKey, "Enabled", 1);
            // A stored Level of 1 loads as Debug, and Debug is saved back as 1.
            TestRegistry.Write(LoggingKey, "Level", 1);
            TestRegistry.Write(LoggingKey, "Directory", _folder);
            TestRegistry.Write("SOFTWARE\\Beldemex\\Common", "Version", "7.1.0");

            MainViewModel program = MainViewModel.Instance;

            // Logging is filled in after the instance is returned, so the test polls until it is
            // set.
            Assert.True(TestRegistry.Eventually(() => program.Logging != null));
            var logging = Assert.IsType<LoggingViewModel>(program.Logging);
            Assert.True(logging.Enabled);
            Assert.Equal(LoggingLevel.Debug, logging.Level);
            Assert.Equal(_folder, logging.Directory);
            Assert.Equal("7.1.0", program.VersionViewModel.Version);
        }

        [Fact]
        public async Task Without_stored_settings_the_defaults_load()
        {
            LoggingViewModel logging = await LoggingViewModel.CreateAsync();

            Assert.False(logging.Enabled);
            Assert.Equal(LoggingLevel.Warning, logging.Level);
            Assert.Equal(LoggingViewModel.DefaultDirectory, logging.Directory);
            // With no stored Directory, the default folder ends in Beldemex/Logs.
            Assert.EndsWith(Path.Combine("Beldemex", "Logs"), logging.Directory);
            Assert.False(logging.IsDirty);
        }

        [Fact]
        public async Task Apply_writes_the_changed_settings_back()
        {
            LoggingViewModel logging = await LoggingViewModel.CreateAsync();
            logging.Enabled = true;
            logging.Level = LoggingLevel.Debug;
            logging.Directory = _folder;
            Assert.True(logging.IsDirty);

            await logging.ApplyCommandAsync.ExecuteAsync(null);

            Assert.False(logging.IsDirty);
            Assert.Equal(1, TestRegistry.Read(LoggingKey, "Enabled"));
            Assert.Equal(1, TestRegistry.Read(LoggingKey, "Level"));
            // The folder is checked through a fresh load, which is how the program reads it.
            Assert.Equal(_folder, (await LoggingViewModel.CreateAsync()).Directory);
        }

        [Fact]
        public async Task Zip_puts_the_log_files_into_one_archive_and_remove_deletes_them()
        {
            File.WriteAllText(Path.Combine(_folder, "a.log"), "first");
            File.WriteAllText(Path.Combine(_folder, "b.log"), "second");
            // Not a .log file, so it must be neither zipped nor removed.
            File.WriteAllText(Path.Combine(_folder, "notes.txt"), "kept");
            LoggingViewModel logging = await LoggingViewModel.CreateAsync();
            logging.Directory = _folder;

            await logging.ZipLogFilesCommandAsync.ExecuteAsync(null);

            // Exactly one archive, holding only the two .log files.
            string zip = Assert.Single(Directory.GetFiles(_folder, "*.zip"));
            using (ZipArchive archive = ZipFile.OpenRead(zip))
                Assert.Equal(new[] { "a.log", "b.log" }, archive.Entries.Select(e => e.Name).OrderBy(n => n));

            await logging.RemoveLogFilesCommandAsync.ExecuteAsync(null);

            Assert.Empty(Directory.GetFiles(_folder, "*.log"));
            Assert.True(File.Exists(Path.Combine(_folder, "notes.txt")));
            // The count covers only .log files: the zip and notes.txt are not included.
            Assert.Equal("Removed 2 log files.", logging.Status);
        }

        [Fact]
        public async Task A_missing_log_folder_is_reported_in_the_status()
        {
            LoggingViewModel logging = await LoggingViewModel.CreateAsync();
            logging.Directory = Path.Combine(_folder, "missing");

            await logging.ZipLogFilesCommandAsync.ExecuteAsync(null);

            // A missing folder does not throw; it is named in the status.
            Assert.Contains("missing", logging.Status);
        }
    }
}
