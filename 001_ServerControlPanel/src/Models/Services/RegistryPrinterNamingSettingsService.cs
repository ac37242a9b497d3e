/*
 * Reads and writes the printer naming options, mapping each PrinterNamingSettings property to one
 * named value in the registry key the extended print settings also use. Load fills a new settings
 * object from the key, passing a fallback for every value, and clears IsDirty. Save writes the
 * same set back and reports the outcome as a bool, catching any exception. Switches are stored as
 * 1 or 0, text pieces as strings, limits and parameters as plain integers, and the naming scheme
 * as the integer of its enum.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Win32;
using Server_Control_Panel.Models.Settings;
using Beldemex.Library;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;

namespace Server_Control_Panel.Models.Services
{
    /// <summary>
    /// Keeps no state between calls; each Load and Save opens and disposes its own key.
    /// </summary>
    public class RegistryPrinterNamingSettingsService : IDataProvider<PrinterNamingSettings>
    {
        /// <summary>
        /// Same path as in RegistryPrinterExtendedSettingsService, so both services read and write
        /// values in one key, and their value names must not collide.
        /// </summary>
        private const string REG_KEY_PATH = "SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint";

        /// <summary>
        /// Fallback for NamingScheme on read; it is passed as an int while the value itself is read
        /// as PrinterNamingSchemes.
        /// </summary>
        private const int REG_DEFAULT_NAMING_SCHEME_NAME_MACHINE = 1;
        private const int REG_DEFAULT_NAMING_SCHEME_MACHINE_NAME = 3;
        private const int REG_DEFAULT_NAMING_SCHEME_NAME_USER = 6;
        private const int REG_DEFAULT_NAMING_SCHEME_USER_NAME = 7;
        private const int REG_DEFAULT_NAMING_SCHEME_CUSTOM = 100;
        /// <summary>
        /// Read fallbacks for NameEdit1 to NameEdit4, in that order.
        /// </summary>
        private const string REG_DEFAULT_NAMING_EDIT_1 = "";
        private const string REG_DEFAULT_NAMING_EDIT_2 = " (";
        private const string REG_DEFAULT_NAMING_EDIT_3 = ":";
        private const string REG_DEFAULT_NAMING_EDIT_4 = ")";
        /// <summary>
        /// Read fallbacks for NameParam1 to NameParam3, giving 1, 2 and 3 in order.
        /// </summary>
        private const int REG_DEFAULT_NAMING_PARAM_1 = 1;
        private const int REG_DEFAULT_NAMING_PARAM_2 = 2;
        private const int REG_DEFAULT_NAMING_PARAM_3 = 3;
        /// <summary>
        /// Fallback for the on-replacement text; the underscore below is the fallback for both the
        /// backslash and space replacements.
        /// </summary>
        private const string REG_DEFAULT_NAMING_SPACE_DASH_SPACE = " - ";
        private const string REG_DEFAULT_NAMING_UNDERSCORE = "_";

        // User-Defined Printer Naming Settings
        private const string REG_OPTION_NAMING_SCHEME = "NamingScheme";
        /// <summary>
        /// The NameReplace* integers hold 1/0 switches and their *String partners hold the
        /// replacement text. NameLimitLength is a switch, while the other NameLimit* values are
        /// plain integers.
        /// </summary>
        private const string REG_OPTION_NAMING_EDIT_1 = "NameEdit1";
        private const string REG_OPTION_NAMING_EDIT_2 = "NameEdit2";
        private const string REG_OPTION_NAMING_EDIT_3 = "NameEdit3";
        private const string REG_OPTION_NAMING_EDIT_4 = "NameEdit4";
        private const string REG_OPTION_NAMING_PARAM_1 = "NameParam1";
        private const string REG_OPTION_NAMING_PARAM_2 = "NameParam2";
        private const string REG_OPTION_NAMING_PARAM_3 = "NameParam3";
        private const string REG_OPTION_NAMING_REPLACE_ON = "NameReplaceOn";
        private const string REG_OPTION_NAMING_REPLACE_ON_STR = "NameReplaceOnString";
        private const string REG_OPTION_NAMING_REPLACE_BACKSLASH = "NameReplaceBackslash";
        private const string REG_OPTION_NAMING_REPLACE_BACKSLASH_STR = "NameReplaceBackslashString";
        private const string REG_OPTION_NAMING_REPLACE_SPACE = "NameReplaceSpace";
        private const string REG_OPTION_NAMING_REPLACE_SPACE_STR = "NameReplaceSpaceString";
        private const string REG_OPTION_NAMING_LIMIT_LENGTH = "NameLimitLength";
        private const string REG_OPTION_NAMING_LIMIT_PRINTER = "NameLimitPrinter";
        private const string REG_OPTION_NAMING_LIMIT_MACHINE = "NameLimitMachine";
        private const string REG_OPTION_NAMING_LIMIT_USER = "NameLimitUser";

        /// <summary>
        /// Loads printer naming settings from the registry.
        /// </summary>
        public async Task<PrinterNamingSettings> Load()
        {
            // The key is disposed when the using block ends. Exceptions from opening or reading
            // are not caught and reach the caller.
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(REG_KEY_PATH, true, false))
            {
                PrinterNamingSettings settings = new PrinterNamingSettings();
                // With a null key, the new object is returned as constructed and its IsDirty flag
                // is left untouched.
                if (key != null)
                {
                    // Switches read as true only for exactly 1; the length limits fall back to 0.
                    settings.LimitNameLengths = (await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_LIMIT_LENGTH, 0)) == 1;
                    settings.MachineNameLimit = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_LIMIT_MACHINE, 0);
                    settings.NameEdit1 = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_EDIT_1, REG_DEFAULT_NAMING_EDIT_1);
                    settings.NameEdit2 = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_EDIT_2, REG_DEFAULT_NAMING_EDIT_2);
                    settings.NameEdit3 = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_EDIT_3, REG_DEFAULT_NAMING_EDIT_3);
                    settings.NameEdit4 = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_EDIT_4, REG_DEFAULT_NAMING_EDIT_4);
                    settings.NameParam1 = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_PARAM_1, REG_DEFAULT_NAMING_PARAM_1);
                    settings.NameParam2 = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_PARAM_2, REG_DEFAULT_NAMING_PARAM_2);
                    settings.NameParam3 = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_PARAM_3, REG_DEFAULT_NAMING_PARAM_3);
                    // Read directly as the enum type with an int fallback of 1. Save writes it
                    // back as an int, so stored numbers and enum values must stay aligned.
                    settings.NamingScheme = await Utilities.GetValueAsync<PrinterNamingSchemes>(key, REG_OPTION_NAMING_SCHEME, REG_DEFAULT_NAMING_SCHEME_NAME_MACHINE);
                    settings.OnReplacement = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_REPLACE_ON_STR, REG_DEFAULT_NAMING_SPACE_DASH_SPACE);
                    settings.ReplaceOn = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_REPLACE_ON, 0) == 1;
                    settings.PrinterNameLimit = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_LIMIT_PRINTER, 0);
                    settings.UserNameLimit = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_LIMIT_USER, 0);
                    settings.ReplaceSlashes = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_REPLACE_BACKSLASH, 0) == 1;
                    settings.ReplaceSpaces = await Utilities.GetValueAsync<int>(key, REG_OPTION_NAMING_REPLACE_SPACE, 0) == 1;
                    settings.SlashReplacement = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_REPLACE_BACKSLASH_STR, REG_DEFAULT_NAMING_UNDERSCORE);
                    settings.SpaceReplacement = await Utilities.GetValueAsync<string>(key, REG_OPTION_NAMING_REPLACE_SPACE_STR, REG_DEFAULT_NAMING_UNDERSCORE);
                    // Cleared last, so the object returned to the caller reports no pending
                    // changes after the assignments above.
                    settings.IsDirty = false;
                }
                return settings;
            }
        }

        /// <summary>
        /// Saves printer naming settings to the registry.
        /// </summary>
        /// <returns>True if save is successful; otherwise false.</returns>
        public async Task<bool> Save(PrinterNamingSettings settings)
        {
            bool success = false;
            try
            {
                // Opened the same way as in Load, but inside the try here, so a failure to open
                // the key yields false instead of an exception.
                using (RegistryKey key = await Utilities.CreateSubKeyAsync(REG_KEY_PATH, true, false))
                {
                    // A null key skips every write and returns false, with IsDirty unchanged.
                    if (key != null)
                    {
                        // Switches are written as 1 or 0, matching the ==1 tests in Load.
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_LIMIT_LENGTH, settings.LimitNameLengths ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_LIMIT_MACHINE, settings.MachineNameLimit);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_EDIT_1, settings.NameEdit1);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_EDIT_2, settings.NameEdit2);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_EDIT_3, settings.NameEdit3);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_EDIT_4, settings.NameEdit4);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_PARAM_1, settings.NameParam1);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_PARAM_2, settings.NameParam2);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_PARAM_3, settings.NameParam3);
                        // Written as the enum's integer, which Load reads back as
                        // PrinterNamingSchemes.
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_SCHEME, (int)settings.NamingScheme);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_REPLACE_ON_STR, settings.OnReplacement);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_REPLACE_ON, settings.ReplaceOn ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_LIMIT_PRINTER, settings.PrinterNameLimit);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_LIMIT_USER, settings.UserNameLimit);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_REPLACE_BACKSLASH, settings.ReplaceSlashes ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_REPLACE_SPACE, settings.ReplaceSpaces ? 1 : 0);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_REPLACE_BACKSLASH_STR, settings.SlashReplacement);
                        await Utilities.SetValueAsync(key, REG_OPTION_NAMING_REPLACE_SPACE_STR, settings.SpaceReplacement);
                        // Reached only after all 18 writes complete. An exception in any of them
                        // leaves the earlier values written and success false.
                        success = true;
                        settings.IsDirty = false;
                    }
                }
            }
            catch (Exception)
            {
                // Every exception becomes a false result, and the caller learns nothing about
                // which write failed.
                success = false;
            }

            return success;
        }
    }
}
