using Server_Control_Panel.Models;
using Server_Control_Panel.Models.Services;
using Server_Control_Panel.Models.Settings;
using Server_Control_Panel.Properties;
using System.Windows;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;

namespace Server_Control_Panel.ViewModels
{
    /// <summary>
    /// Only the dirty flag and the load and save error texts are supplied here.
    /// </summary>
    public class GeneralViewModel : SettingsViewModelBase<GeneralSettings>
    {
        public GeneralViewModel(IDataProvider<GeneralSettings> settingsService)
            : base(settingsService)
        {
        }

        /// <summary>
        /// Reads and writes the flag on the settings object, so replacing Settings also replaces
        /// the dirty state.
        /// </summary>
        protected override bool IsDirty
        {
            get { return Settings.IsDirty; }
            set { Settings.IsDirty = value; }
        }

        protected override string LoadErrorMessage
        {
            get { return Resources.LoadGeneralSettingsFail; }
        }

        protected override string SaveErrorMessage
        {
            get { return Resources.SaveGeneralSettingsFail; }
        }
    }
}
