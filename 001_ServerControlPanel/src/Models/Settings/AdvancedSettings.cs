using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;

namespace Server_Control_Panel.Models.Settings
{
	/// <summary>
	/// Every setter marks the object dirty, including when a load fills the properties, so whoever
	/// loads it has to clear IsDirty afterwards.
	/// </summary>
	public class AdvancedSettings : ObservableObject
	{
		private bool _automaticClientUpdates;
		private bool _printSpooledFirst;
		private SpoolJobs _spoolJobs;
		private WindowsAPFSettings _winAPFSettings;
		private bool _isDirty;

        /// <summary>
        /// This holds if we want automatic client updates
        /// </summary>
        public bool AutomaticClientUpdates
        {
            get { return _automaticClientUpdates; }
            set
            {
                _automaticClientUpdates = value;
				IsDirty = true;
				OnPropertyChanged();
            }
        }

		/// <summary>
		/// This holds if we When our foot hits the close button on printer dialog should we try to print spooled jobs first
		/// </summary>
		public bool PrintSpooledFirst
		{
			get { return _printSpooledFirst; }
			set
			{
				_printSpooledFirst = value;
				IsDirty = true;
				OnPropertyChanged();
			}
		}


        /// <summary>
        /// This holds all of the settings involved with spoolng jobs
        /// </summary>
        public SpoolJobs SpoolSettings
        {
            get { return _spoolJobs; }
            set
            {
                // Replacing the object marks this dirty, but changes made inside the nested
                // settings object do not.
                _spoolJobs = value;
				IsDirty = true;
				OnPropertyChanged();
            }
        }

        /// <summary>
        /// This holds if we want to prompt the user if they are trying to print to a devices that is spooled
        /// </summary>
        public WindowsAPFSettings WinAPFSettings
        {
            get { return _winAPFSettings; }
            set
            {
                _winAPFSettings = value;
				IsDirty = true;
				OnPropertyChanged();
            }
        }

		/// <summary>
		/// Raises a change on every set, which lets parent view models relay the dirty state.
		/// </summary>
		public bool IsDirty
		{
			get { return _isDirty; }
			set
			{
				_isDirty = value;
				OnPropertyChanged();
			}
		}
	}
}
