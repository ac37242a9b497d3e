/*
 * Holds the general options as an observable model for binding. Each setter stores the value, sets
 * IsDirty to true and then raises PropertyChanged for its own name. As a result, a listener on any
 * property already sees IsDirty as true. No setter compares the old value with the new one, so
 * assigning the same value still marks the object dirty and raises both notifications. Only the
 * IsDirty setter can clear the flag, and it raises just its own change.
 */
namespace Server_Control_Panel.Models.Settings
{
    using System;
    using Beldemex.Library;

    /// <summary>
    /// OnPropertyChanged comes from ObservableObject, and every setter below calls it.
    /// </summary>
    public class GeneralSettings : ObservableObject
    {
        #region Private Members

        /// <summary>
        /// Plain backing fields; they start at their default values, and because they are not set
        /// through the setters, a new instance has IsDirty false.
        /// </summary>
        private string _version;
        private ClientPrinterAddMethod _addMethod;
        /// <summary>
        /// Int fields accept any value, including zero and negatives; this class checks no range.
        /// </summary>
        private int _addClientNumber;
        private bool _alwaysAddClientDefault;
        private bool _setClientDefaultAsServerDefault;
        private bool _allowDefaultSpoofing;
        private int _recaptureDefaultDelay;
        private bool _recaptureDefault;
        private bool _monitorClientDefault;
        private bool _monitorClientNew;
        private bool _monitorClientRemoved;
        private bool _deleteOnDisconnect;
        private bool _isDirty;

        #endregion

        #region Properties

        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                // Set before the property notification, so handlers of Version's change already
                // observe IsDirty as true.
                IsDirty = true;
                OnPropertyChanged(nameof(Version));
            }
        }

        /// <summary>
        /// Stored as given; whatever value is assigned to AddMethod is kept, and no other field
        /// changes with it.
        /// </summary>
        public ClientPrinterAddMethod AddMethod
        {
            get { return _addMethod; }
            set
            {
                _addMethod = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AddMethod));
            }
        }

        /// <summary>
        /// Any int is kept, and assigning the current value again still marks the object dirty.
        /// </summary>
        public int AddClientNumber
        {
            get { return _addClientNumber; }
            set
            {
                _addClientNumber = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AddClientNumber));
            }
        }

        public bool AlwaysAddClientDefault
        {
            get { return _alwaysAddClientDefault; }
            set
            {
                _alwaysAddClientDefault = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AlwaysAddClientDefault));
            }
        }
        public bool SetClientDefaultAsServerDefault
        {
            get { return _setClientDefaultAsServerDefault; }
            set
            {
                _setClientDefaultAsServerDefault = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SetClientDefaultAsServerDefault));
            }
        }

        public bool AllowDefaultSpoofing
        {
            get { return _allowDefaultSpoofing; }
            set
            {
                _allowDefaultSpoofing = value;
                IsDirty = true;
                OnPropertyChanged(nameof(AllowDefaultSpoofing));
            }
        }

        /// <summary>
        /// Stored as given, with no unit or bounds enforced here. For example, -5 is kept as -5 and
        /// still marks the object dirty.
        /// </summary>
        public int RecaptureDefaultDelay
        {
            get { return _recaptureDefaultDelay; }
            set
            {
                _recaptureDefaultDelay = value;
                IsDirty = true;
                OnPropertyChanged(nameof(RecaptureDefaultDelay));
            }
        }

        /// <summary>
        /// Separate from RecaptureDefaultDelay; turning this off leaves the delay value unchanged.
        /// </summary>
        public bool RecaptureDefault
        {
            get { return _recaptureDefault; }
            set
            {
                _recaptureDefault = value;
                IsDirty = true;
                OnPropertyChanged(nameof(RecaptureDefault));
            }
        }

        public bool MonitorClientDefault
        {
            get { return _monitorClientDefault; }
            set
            {
                _monitorClientDefault = value;
                IsDirty = true;
                OnPropertyChanged(nameof(MonitorClientDefault));
            }
        }

        public bool MonitorClientNew
        {
            get { return _monitorClientNew; }
            set
            {
                _monitorClientNew = value;
                IsDirty = true;
                OnPropertyChanged(nameof(MonitorClientNew));
            }
        }

        public bool MonitorClientRemoved
        {
            get { return _monitorClientRemoved; }
            set
            {
                _monitorClientRemoved = value;
                IsDirty = true;
                OnPropertyChanged(nameof(MonitorClientRemoved));
            }
        }        

        /// <summary>
        /// Last of the plain options; like the others, it raises IsDirty's change first and then
        /// its own.
        /// </summary>
        public bool DeleteOnDisconnect
        {
            get { return _deleteOnDisconnect; }
            set
            {
                _deleteOnDisconnect = value;
                IsDirty = true;
                OnPropertyChanged(nameof(DeleteOnDisconnect));
            }
        }

        /// <summary>
        /// Assigning false is the only way to clear the dirty state. Every assignment, true or
        /// false, raises IsDirty's change.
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
