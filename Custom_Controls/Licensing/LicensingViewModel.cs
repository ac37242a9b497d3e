using System.Threading.Tasks;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.NetworkLicenseConnectionTesters;
using Custom_Controls.Properties;

namespace Custom_Controls.Licensing
{
    /// <summary>
    /// Tests the connection to a network licence server. The pane is not closable while a test runs.
    /// </summary>
    public class LicensingViewModel : SimplifyViewModel, IConfirmClose
    {
        private readonly INetworkLicenseConnectionTester _connectionTester;
        private Task<bool> _runningTest = Task.FromResult(true);
        private string _licenseServer;
        private string _status;
        private IAsyncCommand _testConnectionCommandAsync;

        public LicensingViewModel(INetworkLicenseConnectionTester connectionTester)
        {
            _connectionTester = connectionTester;
            IsClosable = true;
        }

        public string LicenseServer
        {
            get { return _licenseServer; }
            set
            {
                _licenseServer = value;
                OnPropertyChanged();
            }
        }

        public string Status
        {
            get { return _status; }
            private set
            {
                _status = value;
                OnPropertyChanged();
            }
        }

        public bool IsClosable { get; private set; }

        public IAsyncCommand TestConnectionCommandAsync
        {
            get { return _testConnectionCommandAsync ?? (_testConnectionCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => TestConnectionAsync())); }
        }

        private async Task<bool> TestConnectionAsync()
        {
            IsClosable = false;
            Status = string.Format(Resources.LicenseServerTesting, LicenseServer);
            _runningTest = _connectionTester.TestConnectionAsync(LicenseServer);
            bool connected = await _runningTest;
            Status = string.Format(connected ? Resources.LicenseServerConnected : Resources.LicenseServerRefused, LicenseServer);
            IsClosable = true;
            return connected;
        }

        /// <summary>
        /// Waits for a running test to end; the pane is closable afterwards.
        /// </summary>
        public async Task UpdateIsClosableAsync()
        {
            await _runningTest;
            IsClosable = true;
        }
    }
}
