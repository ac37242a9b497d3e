/*
 * Loads and stores a group of printer export options as named values under one registry subkey.
 * Load reads each value with a fallback of 0 or an empty string, and turns a flag into a bool only
 * when the stored number is exactly 1. Save writes the same values back, with bools stored as 1 or
 * 0, and reports success as a bool instead of throwing. Both methods clear IsDirty, so an object
 * that was just loaded or just saved counts as unchanged. Most options are stored as three values
 * (a flag, a selection and a config value), while the three deny options are single flags.
 */
using System.Threading.Tasks;
using Microsoft.Win32;
using Server_Control_Panel.Models.Settings;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;

namespace Server_Control_Panel.Models.Services
{
    /// <summary>
    /// One object serves as both the reader and the writer for PrinterExportSettings. Load and Save
    /// use the same key path and the same value names, so a saved object reads back with equal
    /// values.
    /// </summary>
    public class RegistryPrinterExportSettingsService :
        IDataProvider<PrinterExportSettings>, IDataSource<PrinterExportSettings>
    {
        /// <summary>
        /// Registry value names. In each group, the plain name holds the on/off flag, the _SEL name
        /// holds the chosen mode and the _CONFIG name holds its setting. Renaming one changes where
        /// the value is stored, so values already written under the old name will no longer be
        /// read.
        /// </summary>
        private const string REG_OPTION_EXPORT_DENY = "bDenyExport";
        private const string REG_OPTION_EXPORT_PRINT_METHOD = "bUIPrintMethod";
        private const string REG_OPTION_EXPORT_PRINT_METHOD_SEL = "dwUIPrintMethod";
        private const string REG_OPTION_EXPORT_PRINT_METHOD_CONFIG = "dwUIPrintMethodConfig";

        /// <summary>
        /// Same pattern as the print method group: a flag, then a selection, then a config value.
        /// </summary>
        private const string REG_OPTION_EXPORT_SAVE_AS_TYPE = "bSaveAsType";
        private const string REG_OPTION_EXPORT_SAVE_AS_TYPE_SEL = "dwSaveAsType";
        private const string REG_OPTION_EXPORT_SAVE_AS_TYPE_CONFIG = "dwSaveAsTypeConfig";

        /// <summary>
        /// The server-side options start here. They use the same shape as the client-side options
        /// further down, with a different value name for each.
        /// </summary>
        private const string REG_OPTION_EXPORT_SERVER_DENY = "bDenyExportServer";

        private const string REG_OPTION_EXPORT_SERVER_SAVE_MODE = "bSaveModeServer";
        private const string REG_OPTION_EXPORT_SERVER_SAVE_MODE_SEL = "dwSaveModeServer";
        private const string REG_OPTION_EXPORT_SERVER_SAVE_MODE_CONFIG = "dwSaveModeServerConfig";

        private const string REG_OPTION_EXPORT_SERVER_DEST = "bDestinationServer";
        private const string REG_OPTION_EXPORT_SERVER_DEST_SEL = "dwDestinationServer";
        /// <summary>
        /// This config value and the client destination config are read and written as strings.
        /// Every other _CONFIG value in the code is an int.
        /// </summary>
        private const string REG_OPTION_EXPORT_SERVER_DEST_CONFIG = "szDestinationServerConfig";

        private const string REG_OPTION_EXPORT_SERVER_AUTO = "bAutogenerateServer";
        private const string REG_OPTION_EXPORT_SERVER_AUTO_SEL = "dwAutogenerateServer";
        private const string REG_OPTION_EXPORT_SERVER_AUTO_CONFIG = "dwAutogenerateServerConfig";

        private const string REG_OPTION_EXPORT_SERVER_IF_EXISTS = "bIfExistsServer";
        private const string REG_OPTION_EXPORT_SERVER_IF_EXISTS_SEL = "dwIfExistsServer";
        private const string REG_OPTION_EXPORT_SERVER_IF_EXISTS_CONFIG = "dwIfExistsServerConfig";

        /// <summary>
        /// The client-side options mirror the server-side ones.
        /// </summary>
        private const string REG_OPTION_EXPORT_CLIENT_DENY = "bDenyExportClient";

        private const string REG_OPTION_EXPORT_CLIENT_SAVE_MODE = "bSaveModeClient";
        private const string REG_OPTION_EXPORT_CLIENT_SAVE_MODE_SEL = "dwSaveModeClient";
        private const string REG_OPTION_EXPORT_CLIENT_SAVE_MODE_CONFIG = "dwSaveModeClientConfig";

        private const string REG_OPTION_EXPORT_CLIENT_DEST = "bDestinationClient";
        private const string REG_OPTION_EXPORT_CLIENT_DEST_SEL = "dwDestinationClient";
        private const string REG_OPTION_EXPORT_CLIENT_DEST_CONFIG = "szDestinationClientConfig";

        private const string REG_OPTION_EXPORT_CLIENT_AUTO = "bAutogenerateClient";
        private const string REG_OPTION_EXPORT_CLIENT_AUTO_SEL = "dwAutogenerateClient";
        private const string REG_OPTION_EXPORT_CLIENT_AUTO_CONFIG = "dwAutogenerateClientConfig";

        private const string REG_OPTION_EXPORT_CLIENT_IF_EXISTS = "bIfExistsClient";
        private const string REG_OPTION_EXPORT_CLIENT_IF_EXISTS_SEL = "dwIfExistsClient";
        private const string REG_OPTION_EXPORT_CLIENT_IF_EXISTS_CONFIG = "dwIfExistsClientConfig";

        /// <summary>
        /// Reads are awaited one at a time, in the order the initializer lists them. Unlike Save,
        /// Load has no try/catch, so an exception from opening the key or from any read reaches the
        /// caller. The key is also used without a null check.
        /// </summary>
        public async Task<PrinterExportSettings> Load()
        {
            // This path must match the one in Save, or the two methods would work on different
            // keys.
            using (var key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true, false))
            {
                // Each flag is converted by comparing its stored number to 1. A stored 1 gives
                // true, while 0, 2 or -1 all give false. Save only ever writes 1 or 0, so its own
                // output round-trips exactly. The mode and config values are kept as raw ints with
                // no range check.
                var settings = new PrinterExportSettings
                {
                    AutogenerateClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_AUTO, 0) == 1,
                    AutogenerateClientConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_AUTO_CONFIG, 0),
                    AutogenerateClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_AUTO_SEL, 0),
                    DenyExport = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_DENY, 0) == 1,
                    DenyExportClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_DENY, 0) == 1,
                    DenyExportServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_DENY, 0) == 1,
                    DestinationClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_DEST, 0) == 1,
                    DestinationClientConfig = await Utilities.GetValueAsync<string>(key, REG_OPTION_EXPORT_CLIENT_DEST_CONFIG, string.Empty),
                    DestinationClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_DEST_SEL, 0),
                    DestinationServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_DEST, 0) == 1,
                    DestinationServerConfig = await Utilities.GetValueAsync<string>(key, REG_OPTION_EXPORT_SERVER_DEST_CONFIG, string.Empty),
                    DestinationServerMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_DEST_SEL, 0),
                    IfExistsClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_IF_EXISTS, 0) == 1,
                    IfExistsClientConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_IF_EXISTS_CONFIG, 0),
                    IfExistsClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_IF_EXISTS_SEL, 0),
                    IfExistsServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_IF_EXISTS, 0) == 1,
                    IfExistsServerConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_IF_EXISTS_CONFIG, 0),
                    IfExistsServerMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_IF_EXISTS_SEL, 0),
                    SaveAsType = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SAVE_AS_TYPE, 0) == 1,
                    SaveAsTypeConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SAVE_AS_TYPE_CONFIG, 0),
                    SaveAsTypeMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SAVE_AS_TYPE_SEL, 0),
                    SaveModeClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_SAVE_MODE, 0) == 1,
                    SaveModeClientConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_SAVE_MODE_CONFIG, 0),
                    SaveModeClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_CLIENT_SAVE_MODE_SEL, 0),
                    SaveModeServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_SAVE_MODE, 0) == 1,
                    SaveModeServerConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_SAVE_MODE_CONFIG, 0),
                    SaveModeServerMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_SERVER_SAVE_MODE_SEL, 0),
                    UIPrintMethod = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_PRINT_METHOD, 0) == 1,
                    UIPrintMethodConfig = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_PRINT_METHOD_CONFIG, 0),
                    UIPrintMethodMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_EXPORT_PRINT_METHOD_SEL, 0)
                };
                settings.IsDirty = false; // Explicitley set IsDirty to false since the settings are just loaded
                return settings;
            }
        }

        /// <summary>
        /// Returns true only when the key was obtained and every write finished. It returns false
        /// for a null key or for any exception. Writes are not rolled back: if the fifth write
        /// throws, the first four values stay changed in the registry while the method reports
        /// false and IsDirty keeps its value.
        /// </summary>
        public async Task<bool> Save(PrinterExportSettings settings)
        {
            // Starts as false so that a null key leaves the result at false.
            var success = false;

            try
            {
                using (var key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true, false))
                {
                    // When the key is null, nothing is written and the method falls through to
                    // return false.
                    if (key != null)
                    {
                        // A bool becomes 1 or 0, which matches the == 1 test in Load. For example,
                        // AutogenerateClient = true is stored as 1 and loads back as true.
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_AUTO, settings.AutogenerateClient ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_AUTO_CONFIG, settings.AutogenerateClientConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_AUTO_SEL, settings.AutogenerateClientMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_DENY, settings.DenyExport ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_DENY, settings.DenyExportClient ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_DENY, settings.DenyExportServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_DEST, settings.DestinationClient ? 1 : 0);
                        // The string config values are passed through unchanged, so whatever
                        // string the settings object holds is what gets stored.
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_DEST_CONFIG, settings.DestinationClientConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_DEST_SEL, settings.DestinationClientMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_DEST, settings.DestinationServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_DEST_CONFIG, settings.DestinationServerConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_DEST_SEL, settings.DestinationServerMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_IF_EXISTS, settings.IfExistsClient ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_IF_EXISTS_CONFIG, settings.IfExistsClientConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_IF_EXISTS_SEL, settings.IfExistsClientMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_IF_EXISTS, settings.IfExistsServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_IF_EXISTS_CONFIG, settings.IfExistsServerConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_IF_EXISTS_SEL, settings.IfExistsServerMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SAVE_AS_TYPE, settings.SaveAsType ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SAVE_AS_TYPE_CONFIG, settings.SaveAsTypeConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SAVE_AS_TYPE_SEL, settings.SaveAsTypeMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_SAVE_MODE, settings.SaveModeClient ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_SAVE_MODE_CONFIG, settings.SaveModeClientConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_CLIENT_SAVE_MODE_SEL, settings.SaveModeClientMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_SAVE_MODE, settings.SaveModeServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_SAVE_MODE_CONFIG, settings.SaveModeServerConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_SERVER_SAVE_MODE_SEL, settings.SaveModeServerMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_PRINT_METHOD, settings.UIPrintMethod ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_PRINT_METHOD_CONFIG, settings.UIPrintMethodConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_EXPORT_PRINT_METHOD_SEL, settings.UIPrintMethodMode);
                        // Set only after the last write, so it stays false if any earlier await
                        // throws.
                        success = true;
                        // IsDirty is cleared only on this success path, so a failed save leaves
                        // the object marked as it was.
                        settings.IsDirty = false;
                    }
                }
            }
            catch (System.Exception)
            {
                // Every exception type is caught and reduced to false, so the caller sees no
                // details of the failure.
                success = false;
            }

            // Callers need to check this value, because failures are never raised as exceptions.
            return success;
        }
    }
}
