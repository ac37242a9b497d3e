namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// The scanning server's settings. Every setter but IsDirty's marks them dirty.
    /// </summary>
    public class ScanningServerSettings : ObservableObject
    {
        private string _version;
        private int _port;
        private bool _isDirty;

        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                // Any assignment marks the settings dirty, even one that repeats the current
                // value.
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                _port = value;
                // Any assignment marks the settings dirty, even one that repeats the current
                // value; the value is not range-checked.
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                // Setting IsDirty does not mark anything else; saving code clears it here.
                _isDirty = value;
                OnPropertyChanged();
            }
        }
    }
}
