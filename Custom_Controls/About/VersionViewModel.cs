using Microsoft.Win32;
using Beldemex.Library;

namespace Custom_Controls.About
{
    /// <summary>
    /// Shows a product version kept in the registry.
    /// </summary>
    public class VersionViewModel : SimplifyViewModel
    {
        private string _version;

        public string Version
        {
            get { return _version; }
            protected set
            {
                _version = value;
                OnPropertyChanged();
            }
        }

        protected VersionViewModel()
        {
        }

        /// <summary>
        /// Reads the value valueName of HKLM\keyPath; the version stays empty when either is missing.
        /// </summary>
        public VersionViewModel(string keyPath, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                Version = key?.GetValue(valueName) as string;
            }
        }
    }
}
