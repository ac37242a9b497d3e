/*
 * Copies the printer action options between a PrinterActionSettings object and named values under
 * the Endpoint registry key. The deny option is a single switch, while the launch, path, argument
 * and export-open options each exist for server and client as a b-prefixed on/off integer plus a
 * dw-prefixed mode integer, and path and arguments add an sz-prefixed text. Load reads every value
 * with a fallback of 0 or an empty string and turns the on/off integers into booleans. Save writes
 * the same set back, turning booleans into 1 or 0, and reports failure as false instead of
 * throwing.
 */
using System;
using System.Threading.Tasks;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;
using Microsoft.Win32;
using Server_Control_Panel.Models.Settings;

namespace Server_Control_Panel.Models.Services
{
    public class RegistryPrinterActionSettingsService : IDataProvider<PrinterActionSettings>
    {
        #region fields

        /// <summary>
        /// Single on/off value with no server or client variant and no mode or text.
        /// </summary>
        const string REG_OPTION_ACTION_DENY = "bDenyAction";

        /// <summary>
        /// Server-side names: each b value is a 0/1 switch, the matching dw value holds the
        /// selected mode as an integer, and the sz values hold free text for the path and
        /// arguments.
        /// </summary>
        const string REG_OPTION_ACTION_SERVER_LAUNCH = "bLaunchServer";
        const string REG_OPTION_ACTION_SERVER_LAUNCH_SEL = "dwLaunchServer";
        const string REG_OPTION_ACTION_SERVER_PATH = "bPathServer";
        const string REG_OPTION_ACTION_SERVER_PATH_SEL = "dwPathServer";
        const string REG_OPTION_ACTION_SERVER_PATH_TEXT = "szPathServerConfig";
        const string REG_OPTION_ACTION_SERVER_ARGS = "bArgsServer";
        const string REG_OPTION_ACTION_SERVER_ARGS_SEL = "dwArgsServer";
        const string REG_OPTION_ACTION_SERVER_ARGS_TEXT = "szArgsServerConfig";
        const string REG_OPTION_ACTION_SERVER_OPEN_EXPORT = "bOpenServerExport";
        const string REG_OPTION_ACTION_SERVER_OPEN_EXPORT_SEL = "dwOpenServerExport";

        /// <summary>
        /// Client-side counterparts of the server names, read and written in the same way.
        /// </summary>
        const string REG_OPTION_ACTION_CLIENT_LAUNCH = "bLaunchClient";
        const string REG_OPTION_ACTION_CLIENT_LAUNCH_SEL = "dwLaunchClient";
        const string REG_OPTION_ACTION_CLIENT_PATH = "bPathClient";
        const string REG_OPTION_ACTION_CLIENT_PATH_SEL = "dwPathClient";
        const string REG_OPTION_ACTION_CLIENT_PATH_TEXT = "szPathClientConfig";
        const string REG_OPTION_ACTION_CLIENT_ARGS = "bArgsClient";
        const string REG_OPTION_ACTION_CLIENT_ARGS_SEL = "dwArgsClient";
        const string REG_OPTION_ACTION_CLIENT_ARGS_TEXT = "szArgsClientConfig";
        const string REG_OPTION_ACTION_CLIENT_OPEN_EXPORT = "bOpenClientExport";
        const string REG_OPTION_ACTION_CLIENT_OPEN_EXPORT_SEL = "dwOpenClientExport";
        #endregion

        #region events
        #endregion

        #region properties
        #endregion

        public async Task<PrinterActionSettings> Load()
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true))
            {
                PrinterActionSettings settings = new PrinterActionSettings();

                // An on/off value counts as true only when it is exactly 1: a missing value
                // (fallback 0) or any other number such as 2 reads as false, and the next save
                // rewrites it as 0.
                settings.ArgsClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_ARGS, 0) == 1;
                // Text values fall back to an empty string when absent, mode values to 0.
                settings.ArgsClientConfig = await Utilities.GetValueAsync<string>(key, REG_OPTION_ACTION_CLIENT_ARGS_TEXT, string.Empty);
                // Mode integers are passed through unchanged; this class does not check their
                // range, and Save writes back whatever the property holds.
                settings.ArgsClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_ARGS_SEL, 0);
                settings.ArgsServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_ARGS, 0) == 1;
                settings.ArgsServerConfig = await Utilities.GetValueAsync<string>(key, REG_OPTION_ACTION_SERVER_ARGS_TEXT, string.Empty);
                settings.ArgsServerMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_ARGS_SEL, 0);

                // Read like the other switches, so only a stored 1 denies the action.
                settings.DenyAction = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_DENY, 0) == 1;

                settings.LaunchClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_LAUNCH, 0) == 1;
                settings.LaunchClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_LAUNCH_SEL, 0);
                settings.LaunchServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_LAUNCH, 0) == 1;
                settings.LaunchServerMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_LAUNCH_SEL, 0);

                settings.OpenClientExport = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_OPEN_EXPORT, 0) == 1;
                settings.OpenClientExportMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_OPEN_EXPORT_SEL, 0);
                settings.OpenServerExport = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_OPEN_EXPORT, 0) == 1;
                settings.OpenServerExportMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_OPEN_EXPORT_SEL, 0);

                settings.PathClient = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_PATH, 0) == 1;
                settings.PathClientConfig = await Utilities.GetValueAsync<string>(key, REG_OPTION_ACTION_CLIENT_PATH_TEXT, string.Empty);
                settings.PathClientMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_CLIENT_PATH_SEL, 0);
                settings.PathServer = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_PATH, 0) == 1;
                settings.PathServerConfig = await Utilities.GetValueAsync<string>(key, REG_OPTION_ACTION_SERVER_PATH_TEXT, string.Empty);
                settings.PathServerMode = await Utilities.GetValueAsync<int>(key, REG_OPTION_ACTION_SERVER_PATH_SEL, 0);

                // Cleared after every property is set so the returned object starts clean.
                settings.IsDirty = false;

                return settings;
            }
        }

        public async Task<bool> Save(PrinterActionSettings settings)
        {
            bool success = false;

            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true))
                {
                    // A null key skips every write, leaves success false and keeps IsDirty as it
                    // was.
                    if (key != null)
                    {
                        // argument options
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_ARGS, settings.ArgsClient ? 1 : 0);
                        // Each switch is written next to its text and mode value, so one group's
                        // values sit together in the order Load reads them.
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_ARGS_TEXT, settings.ArgsClientConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_ARGS_SEL, settings.ArgsClientMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_ARGS, settings.ArgsServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_ARGS_TEXT, settings.ArgsServerConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_ARGS_SEL, settings.ArgsServerMode);

                        // deny action
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_DENY, settings.DenyAction ? 1 : 0);

                        // launch options
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_LAUNCH, settings.LaunchClient ? 1 : 0);
                        // Modes are stored as the raw integers held by the settings object.
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_LAUNCH_SEL, settings.LaunchClientMode);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_LAUNCH, settings.LaunchServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_LAUNCH_SEL, settings.LaunchServerMode);

                        // export data file options
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_OPEN_EXPORT, settings.OpenClientExport ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_OPEN_EXPORT_SEL, settings.OpenClientExportMode);
                        // Server export switch and mode, written after the client pair with the
                        // same 1 or 0 conversion.
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_OPEN_EXPORT, settings.OpenServerExport ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_OPEN_EXPORT_SEL, settings.OpenServerExportMode);

                        // disk path options
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_PATH, settings.PathClient ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_PATH_TEXT, settings.PathClientConfig);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_CLIENT_PATH_SEL, settings.PathClientMode);
                        // Server path switch, text and mode close the list; the server values
                        // always follow the client ones within each group.
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_PATH, settings.PathServer ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_PATH_TEXT, settings.PathServerConfig);
                        // The writes do not form a single operation: if any call throws, the catch
                        // returns false, earlier values in this list stay written and IsDirty
                        // keeps its old value.
                        await Utilities.SetValueAsync(key, REG_OPTION_ACTION_SERVER_PATH_SEL, settings.PathServerMode);

                        // mark as clean for save operation
                        success = true;
                        // Reached only after every write returned, so a failed save never clears
                        // IsDirty.
                        settings.IsDirty = false;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            // True only when the key was obtained and all nineteen values were written without an
            // exception.
            return success;
        }
    }
}
