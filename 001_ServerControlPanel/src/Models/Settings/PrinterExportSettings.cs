/*
 * Observable model for printer export options in three levels. The global level has DenyExport
 * with UIPrintMethod and SaveAsType. The server group has DenyExportServer, SaveMode, Destination
 * and IfExists. The client group has the same options plus Autogenerate. Options are triples of a
 * bool flag, an int Mode and a Config, where Config is an int except for the two Destination
 * options, which hold a string. Each setter stores its value, sets IsDirty and then raises
 * PropertyChanged for its own name; only assigning IsDirty clears the flag. The three deny flags
 * and all triples are independent fields, so no setter changes another option.
 */
namespace Server_Control_Panel.Models.Settings
{
    using Beldemex.Library;

    /// <summary>
    /// Inherits OnPropertyChanged from ObservableObject, which every setter calls.
    /// </summary>
    public class PrinterExportSettings : ObservableObject
    {

        #region Private Members

        /// <summary>
        /// Global deny flag. It is a separate field from DenyExportServer and DenyExportClient, and
        /// none of the three is derived from the others.
        /// </summary>
        private bool _denyExport;

        /// <summary>
        /// Each option below is a flag, a Mode and a Config declared together; the ints start at 0
        /// and accept any value.
        /// </summary>
        private bool _uiPrintMethod;
        private int _uiPrintMethodMode;
        private int _uiPrintMethodConfig;

        private bool _saveAsType;
        private int _saveAsTypeMode;
        private int _saveAsTypeConfig;

        private bool _denyExportServer;

        private bool _saveModeServer;
        private int _saveModeServerMode;
        private int _saveModeServerConfig;

        /// <summary>
        /// Destination is the only option whose Config is a string; that string starts null.
        /// </summary>
        private bool _destinationServer;
        private int _destinationServerMode;
        private string _destinationServerConfig;

        private bool _ifExistsServer;
        private int _ifExistsServerMode;
        private int _ifExistsServerConfig;

        /// <summary>
        /// Client group: the same options as the server group, plus Autogenerate between
        /// Destination and IfExists.
        /// </summary>
        private bool _denyExportClient;

        private bool _saveModeClient;
        private int _saveModeClientMode;
        private int _saveModeClientConfig;

        private bool _destinationClient;
        private int _destinationClientMode;
        private string _destinationClientConfig;

        private bool _autogenerateClient;
        private int _autogenerateClientMode;
        private int _autogenerateClientConfig;

        private bool _ifExistsClient;
        private int _ifExistsClientMode;
        private int _ifExistsClientConfig;

        /// <summary>
        /// Starts false; field defaults bypass the setters, so a new instance is clean.
        /// </summary>
        private bool _isDirty;

        #endregion

        #region Public Properties

        /// <summary>
        /// Assigning any value, even the current one, marks the object dirty, because the setter
        /// does not compare values.
        /// </summary>
        public bool DenyExport
        {
            get { return _denyExport; }
            set
            {
                _denyExport = value;
                // IsDirty is set first, so IsDirty's own notification fires before DenyExport's. A
                // handler for this change already sees the object as dirty.
                IsDirty = true;
                OnPropertyChanged(nameof(DenyExport));
            }
        }

        /// <summary>
        /// First triple in the global group; UIPrintMethodMode and UIPrintMethodConfig keep their
        /// values even while this flag is false.
        /// </summary>
        public bool UIPrintMethod
        {
            get { return _uiPrintMethod; }
            set
            {
                _uiPrintMethod = value;
                IsDirty = true;
                OnPropertyChanged(nameof(UIPrintMethod));
            }
        }
        public int UIPrintMethodMode
        {
            get { return _uiPrintMethodMode; }
            set
            {
                _uiPrintMethodMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(UIPrintMethodMode));
            }
        }
        /// <summary>
        /// Config is an int here, unlike the Destination options; no range is enforced.
        /// </summary>
        public int UIPrintMethodConfig
        {
            get { return _uiPrintMethodConfig; }
            set
            {
                _uiPrintMethodConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(UIPrintMethodConfig));
            }
        }

        public bool SaveAsType
        {
            get { return _saveAsType; }
            set
            {
                _saveAsType = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveAsType));
            }
        }
        public int SaveAsTypeMode
        {
            get { return _saveAsTypeMode; }
            set
            {
                _saveAsTypeMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveAsTypeMode));
            }
        }
        public int SaveAsTypeConfig
        {
            get { return _saveAsTypeConfig; }
            set
            {
                _saveAsTypeConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveAsTypeConfig));
            }
        }

        /// <summary>
        /// Server-level deny flag; setting it leaves the server options below unchanged.
        /// </summary>
        public bool DenyExportServer
        {
            get { return _denyExportServer; }
            set
            {
                _denyExportServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DenyExportServer));
            }
        }

        public bool SaveModeServer
        {
            get { return _saveModeServer; }
            set
            {
                _saveModeServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveModeServer));
            }
        }
        public int SaveModeServerMode
        {
            get { return _saveModeServerMode; }
            set
            {
                _saveModeServerMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveModeServerMode));
            }
        }
        /// <summary>
        /// Int Config for SaveModeServer; any value is stored, including 0 and negatives.
        /// </summary>
        public int SaveModeServerConfig
        {
            get { return _saveModeServerConfig; }
            set
            {
                _saveModeServerConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveModeServerConfig));
            }
        }

        public bool DestinationServer
        {
            get { return _destinationServer; }
            set
            {
                _destinationServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DestinationServer));
            }
        }
        public int DestinationServerMode
        {
            get { return _destinationServerMode; }
            set
            {
                _destinationServerMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DestinationServerMode));
            }
        }
        /// <summary>
        /// Accepts null or empty strings unchanged; this model does no path validation.
        /// </summary>
        public string DestinationServerConfig
        {
            get { return _destinationServerConfig; }
            set
            {
                _destinationServerConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DestinationServerConfig));
            }
        }

        public bool IfExistsServer
        {
            get { return _ifExistsServer; }
            set
            {
                _ifExistsServer = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IfExistsServer));
            }
        }
        public int IfExistsServerMode
        {
            get { return _ifExistsServerMode; }
            set
            {
                _ifExistsServerMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IfExistsServerMode));
            }
        }
        public int IfExistsServerConfig
        {
            get { return _ifExistsServerConfig; }
            set
            {
                _ifExistsServerConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IfExistsServerConfig));
            }
        }

        /// <summary>
        /// Client-level deny flag, independent of DenyExport and DenyExportServer.
        /// </summary>
        public bool DenyExportClient
        {
            get { return _denyExportClient; }
            set
            {
                _denyExportClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DenyExportClient));
            }
        }

        public bool SaveModeClient
        {
            get { return _saveModeClient; }
            set
            {
                _saveModeClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveModeClient));
            }
        }
        public int SaveModeClientMode
        {
            get { return _saveModeClientMode; }
            set
            {
                _saveModeClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveModeClientMode));
            }
        }
        public int SaveModeClientConfig
        {
            get { return _saveModeClientConfig; }
            set
            {
                _saveModeClientConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SaveModeClientConfig));
            }
        }

        public bool DestinationClient
        {
            get { return _destinationClient; }
            set
            {
                _destinationClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DestinationClient));
            }
        }
        public int DestinationClientMode
        {
            get { return _destinationClientMode; }
            set
            {
                _destinationClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DestinationClientMode));
            }
        }
        /// <summary>
        /// String Config like DestinationServerConfig. The two are separate fields, so server and
        /// client destinations can differ.
        /// </summary>
        public string DestinationClientConfig
        {
            get { return _destinationClientConfig; }
            set
            {
                _destinationClientConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DestinationClientConfig));
            }
        }

        /// <summary>
        /// Only the client group has an Autogenerate option; the server group has no matching
        /// field.
        /// </summary>
        public bool AutogenerateClient
        {
            get { return _autogenerateClient; }
            set
            {
                _autogenerateClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AutogenerateClient));
            }
        }
        public int AutogenerateClientMode
        {
            get { return _autogenerateClientMode; }
            set
            {
                _autogenerateClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AutogenerateClientMode));
            }
        }
        /// <summary>
        /// Int Config, stored unchecked like the other Mode and Config ints.
        /// </summary>
        public int AutogenerateClientConfig
        {
            get { return _autogenerateClientConfig; }
            set
            {
                _autogenerateClientConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AutogenerateClientConfig));
            }
        }

        public bool IfExistsClient
        {
            get { return _ifExistsClient; }
            set
            {
                _ifExistsClient = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IfExistsClient));
            }
        }
        public int IfExistsClientMode
        {
            get { return _ifExistsClientMode; }
            set
            {
                _ifExistsClientMode = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IfExistsClientMode));
            }
        }
        /// <summary>
        /// Last client triple; like IfExistsServerConfig, it is an int.
        /// </summary>
        public int IfExistsClientConfig
        {
            get { return _ifExistsClientConfig; }
            set
            {
                _ifExistsClientConfig = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IfExistsClientConfig));
            }
        }

        /// <summary>
        /// The only setter that leaves the dirty state exactly as assigned. Assigning false is the
        /// only way to clear it, and it raises a change notification every time.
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
