using Server_Control_Panel.Models.Settings;
using Server_Control_Panel.Properties;
using Beldemex.Library.DataAccess;

namespace Server_Control_Panel.ViewModels
{
    /// <summary>
    /// Only the dirty flag and the load and save error texts are supplied here. The flag lives on
    /// the settings object itself.
    /// </summary>
    public class AdvancedViewModel : SettingsViewModelBase<AdvancedSettings>
    {
        public AdvancedViewModel(IDataProvider<AdvancedSettings> settingsService)
            : base(settingsService)
        {
        }

        protected override bool IsDirty
        {
            get { return Settings.IsDirty; }
            set { Settings.IsDirty = value; }
        }

        protected override string LoadErrorMessage
        {
            get { return Resources.LoadAdvancedSettingsFail; }
        }

        protected override string SaveErrorMessage
        {
            get { return Resources.SaveAdvancedSettingsFail; }
        }
    }
}
