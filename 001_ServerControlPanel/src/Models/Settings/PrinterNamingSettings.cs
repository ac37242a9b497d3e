/*
 * Observable model for how printer names are built. It holds length limits for the printer,
 * machine and user parts, and three replace options, each a flag with a replacement string. It
 * also holds a naming scheme with three int parameters and four string edits. Each setter stores
 * its value, sets IsDirty and then raises PropertyChanged for its own name. LimitNameLengths
 * starts true and PrinterNameLimit starts at 10, set by field initializers rather than setters, so
 * a new instance still has IsDirty false.
 */
namespace Server_Control_Panel.Models.Settings
{
    using Beldemex.Library;

    /// <summary>
    /// Every setter uses ObservableObject's OnPropertyChanged.
    /// </summary>
    public class PrinterNamingSettings : ObservableObject
    {
        #region Private Members
        /// <summary>
        /// Initializers assign the fields directly, so these starting values raise no notification
        /// and leave IsDirty false.
        /// </summary>
        private bool _limitNameLengths = true;
        private int _printerNameLimit = 10;
        /// <summary>
        /// Machine and user limits start at 0, unlike PrinterNameLimit's 10; no range is checked.
        /// </summary>
        private int _machineNameLimit;
        private int _userNameLimit;

        /// <summary>
        /// Each replace flag is paired with its replacement string. The string starts null and
        /// keeps its value whatever the flag holds.
        /// </summary>
        private bool _replaceOn;
        private string _onReplacement;

        private bool _replaceSlashes;
        private string _slashReplacement;

        private bool _replaceSpaces;
        private string _spaceReplacement;

        /// <summary>
        /// NamingScheme starts at its type's default value; the params and edits are stored
        /// independently of it.
        /// </summary>
        private PrinterNamingSchemes _namingScheme;
        private int _nameParam1;
        private int _nameParam2;
        private int _nameParam3;

        private string _nameEdit1;
        private string _nameEdit2;
        private string _nameEdit3;
        private string _nameEdit4;
        private bool _isDirty;
        #endregion

        #region Public Properties
        /// <summary>
        /// Turning this off leaves the three limit values as they are.
        /// </summary>
        public bool LimitNameLengths
        {
            get { return _limitNameLengths; }
            set
            {
                _limitNameLengths = value;
                IsDirty = true;
                OnPropertyChanged(nameof(LimitNameLengths));
            }
        }
        public int PrinterNameLimit
        {
            get { return _printerNameLimit; }
            set
            {
                // Any int is stored, for example 0 or -1, without clamping.
                _printerNameLimit = value;
                IsDirty = true;
                OnPropertyChanged(nameof(PrinterNameLimit));
            }
        }
        public int MachineNameLimit
        {
            get { return _machineNameLimit; }
            set
            {
                _machineNameLimit = value;
                IsDirty = true;
                OnPropertyChanged(nameof(MachineNameLimit));
            }
        }
        public int UserNameLimit
        {
            get { return _userNameLimit; }
            set
            {
                _userNameLimit = value;
                IsDirty = true;
                OnPropertyChanged(nameof(UserNameLimit));
            }
        }

        public bool ReplaceOn
        {
            get { return _replaceOn; }
            set
            {
                _replaceOn = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ReplaceOn));
            }
        }
        public string OnReplacement
        {
            get { return _onReplacement; }
            set
            {
                _onReplacement = value;
                IsDirty = true;
                OnPropertyChanged(nameof(OnReplacement));
            }
        }

        public bool ReplaceSlashes
        {
            get { return _replaceSlashes; }
            set
            {
                _replaceSlashes = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ReplaceSlashes));
            }
        }
        /// <summary>
        /// Null or empty strings are stored unchanged.
        /// </summary>
        public string SlashReplacement
        {
            get { return _slashReplacement; }
            set
            {
                _slashReplacement = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SlashReplacement));
            }
        }

        public bool ReplaceSpaces
        {
            get { return _replaceSpaces; }
            set
            {
                _replaceSpaces = value;
                IsDirty = true;
                OnPropertyChanged(nameof(ReplaceSpaces));
            }
        }
        public string SpaceReplacement
        {
            get { return _spaceReplacement; }
            set
            {
                _spaceReplacement = value;
                IsDirty = true;
                OnPropertyChanged(nameof(SpaceReplacement));
            }
        }

        /// <summary>
        /// Changing the scheme does not reset the NameParam or NameEdit values.
        /// </summary>
        public PrinterNamingSchemes NamingScheme
        {
            get { return _namingScheme; }
            set
            {
                _namingScheme = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NamingScheme));
            }
        }
        public int NameParam1
        {
            get { return _nameParam1; }
            set
            {
                _nameParam1 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameParam1));
            }
        }
        public int NameParam2
        {
            get { return _nameParam2; }
            set
            {
                _nameParam2 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameParam2));
            }
        }
        public int NameParam3
        {
            get { return _nameParam3; }
            set
            {
                _nameParam3 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameParam3));
            }
        }

        /// <summary>
        /// There are four edit strings against three params; all four strings start null.
        /// </summary>
        public string NameEdit1
        {
            get { return _nameEdit1; }
            set
            {
                _nameEdit1 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameEdit1));
            }
        }
        public string NameEdit2
        {
            get { return _nameEdit2; }
            set
            {
                _nameEdit2 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameEdit2));
            }
        }
        public string NameEdit3
        {
            get { return _nameEdit3; }
            set
            {
                _nameEdit3 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameEdit3));
            }
        }
        public string NameEdit4
        {
            get { return _nameEdit4; }
            set
            {
                _nameEdit4 = value;
                IsDirty = true;
                OnPropertyChanged(nameof(NameEdit4));
            }
        }

        /// <summary>
        /// Cleared only by assigning false here. Every other setter sets it back to true.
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
