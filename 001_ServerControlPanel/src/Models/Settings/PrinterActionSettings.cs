/*
 * Observable model for printer action options. It has one global DenyAction flag plus two mirrored
 * sets, server and client, each with Launch, Path, Args and OpenExport options. Every option is a
 * bool flag paired with an int Mode, and the Path and Args options also carry a string Config.
 * Each setter stores its value, sets IsDirty to true and then raises PropertyChanged for its own
 * name; only assigning IsDirty clears the flag. Nothing here links the fields: a Mode or Config
 * keeps its value whatever its flag holds, and any int or null string is accepted.
 */
namespace Server_Control_Panel.Models.Settings
{
    using Beldemex.Library;

    /// <summary>
    /// Relies on ObservableObject for OnPropertyChanged.
    /// </summary>
    public class PrinterActionSettings : ObservableObject
    {
        #region Private Members

        private bool _denyAction;
        private bool _launchServer;
        /// <summary>
        /// Mode ints start at 0 and are stored with no range check.
        /// </summary>
        private int _launchServerMode;
        private bool _pathServer;
        private int _pathServerMode;
        /// <summary>
        /// Config strings stay null until assigned; null or empty values are accepted as is.
        /// </summary>
        private string _pathServerConfig;
        private bool _argsServer;
        private int _argsServerMode;
        private string _argsServerConfig;
        private bool _openServerExport;
        private int _openServerExportMode;
        /// <summary>
        /// Client fields mirror the server fields one for one: Launch, Path, Args and OpenExport,
        /// each with the same flag, Mode and Config types.
        /// </summary>
        private bool _launchClient;
        private int _launchClientMode;
        private bool _pathClient;
        private int _pathClientMode;
        private string _pathClientConfig;
        private bool _argsClient;
        private int _argsClientMode;
        private string _argsClientConfig;
        private bool _openClientExport;
        private int _openClientExportMode;
        /// <summary>
        /// Starts false, so a new instance reports no changes until a setter runs.
        /// </summary>
        private bool _isDirty;

        #endregion

        #region Public Properties

        /// <summary>
        /// Stored independently; setting it does not change any server or client option below.
        /// </summary>
        public bool DenyAction
        {
            get { return _denyAction; }
            set
            {
                _denyAction = value;
                // IsDirty is set before the notification, so handlers of DenyAction's change
                // already see the object as dirty.
                IsDirty = true;
                OnPropertyChanged(nameof(DenyAction));
            }
        }
        public bool LaunchServer
        {
            get { return _launchServer; }
            set
            {
                _launchServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(LaunchServer));
            }
        }
        /// <summary>
        /// Any int is kept. Setting 0 over 0 still marks the object dirty, because no setter
        /// compares old and new values.
        /// </summary>
        public int LaunchServerMode
        {
            get { return _launchServerMode; }
            set
            {
                _launchServerMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(LaunchServerMode));
            }
        }
        public bool PathServer
        {
            get { return _pathServer; }
            set
            {
                _pathServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PathServer));
            }
        }
        public int PathServerMode
        {
            get { return _pathServerMode; }
            set
            {
                _pathServerMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PathServerMode));
            }
        }
        /// <summary>
        /// Null or empty strings pass straight through; nothing here trims them or checks them as
        /// paths.
        /// </summary>
        public string PathServerConfig
        {
            get { return _pathServerConfig; }
            set
            {
                _pathServerConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PathServerConfig));
            }
        }
        public bool ArgsServer
        {
            get { return _argsServer; }
            set
            {
                _argsServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ArgsServer));
            }
        }
        public int ArgsServerMode
        {
            get { return _argsServerMode; }
            set
            {
                _argsServerMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ArgsServerMode));
            }
        }
        public string ArgsServerConfig
        {
            get { return _argsServerConfig; }
            set
            {
                _argsServerConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ArgsServerConfig));
            }
        }
        /// <summary>
        /// OpenServerExport has a Mode but no Config string, unlike Path and Args.
        /// </summary>
        public bool OpenServerExport
        {
            get { return _openServerExport; }
            set
            {
                _openServerExport = value;
                IsDirty = true;
                OnPropertyChanged(nameof(OpenServerExport));
            }
        }
        public int OpenServerExportMode
        {
            get { return _openServerExportMode; }
            set
            {
                _openServerExportMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(OpenServerExportMode));
            }
        }

        /// <summary>
        /// Client counterpart of LaunchServer. The two are separate fields, so enabling one leaves
        /// the other unchanged.
        /// </summary>
        public bool LaunchClient
        {
            get { return _launchClient; }
            set
            {
                _launchClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(LaunchClient));
            }
        }
        public int LaunchClientMode
        {
            get { return _launchClientMode; }
            set
            {
                _launchClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(LaunchClientMode));
            }
        }
        public bool PathClient
        {
            get { return _pathClient; }
            set
            {
                _pathClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PathClient));
            }
        }
        public int PathClientMode
        {
            get { return _pathClientMode; }
            set
            {
                _pathClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PathClientMode));
            }
        }
        /// <summary>
        /// Separate from PathServerConfig, so server and client paths can hold different strings.
        /// </summary>
        public string PathClientConfig
        {
            get { return _pathClientConfig; }
            set
            {
                _pathClientConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PathClientConfig));
            }
        }
        public bool ArgsClient
        {
            get { return _argsClient; }
            set
            {
                _argsClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ArgsClient));
            }
        }
        public int ArgsClientMode
        {
            get { return _argsClientMode; }
            set
            {
                _argsClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ArgsClientMode));
            }
        }
        public string ArgsClientConfig
        {
            get { return _argsClientConfig; }
            set
            {
                _argsClientConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ArgsClientConfig));
            }
        }
        public bool OpenClientExport
        {
            get { return _openClientExport; }
            set
            {
                _openClientExport = value;
                IsDirty = true;
                OnPropertyChanged(nameof(OpenClientExport));
            }
        }
        /// <summary>
        /// Like OpenServerExportMode, this option has a Mode but no Config string.
        /// </summary>
        public int OpenClientExportMode
        {
            get { return _openClientExportMode; }
            set
            {
                _openClientExportMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(OpenClientExportMode));
            }
        }

        /// <summary>
        /// Raises only its own change and touches no other field; assigning false is the only way
        /// to clear the dirty state.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        #endregion
    }
}
