/*
 * Composes the main screen's view model from two child view models: a licensing one that is handed
 * a network license connection tester, and a version one built from a key path and a value name.
 * Each child sits behind a property that raises a change notification whenever it is replaced.
 */
using Custom_Controls.About;
using Custom_Controls.Licensing;
using Beldemex.Library;
using Beldemex.Library.Licensing.Models.NetworkLicenseConnectionTesters;
using Beldemex.Library.NetworkLicenseConnectionTesters;

namespace Simplify_Suite_License.ViewModels
{
    public class MainViewModel : SimplifyViewModel
    {
        private LicensingViewModel _licensingViewModel;
        public LicensingViewModel LicensingViewModel
        {
            get { return _licensingViewModel; }
            set { _licensingViewModel = value; OnPropertyChanged(nameof(LicensingViewModel)); }
        }

        private VersionViewModel _versionViewModel;
        public VersionViewModel VersionViewModel
        {
            get { return _versionViewModel; }
            set { _versionViewModel = value; OnPropertyChanged(nameof(VersionViewModel)); }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this tester already exists when
        /// it is passed to LicensingViewModel.
        /// </summary>
        private readonly INetworkLicenseConnectionTester _connectionTester = new LMXLicenseConnectionTester();

        public MainViewModel()
        {
            LicensingViewModel = new LicensingViewModel(_connectionTester);
            VersionViewModel = new VersionViewModel(@"SOFTWARE\Beldemex\Common\", "Version");
        }
    }
}
