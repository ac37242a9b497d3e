/*
 * Reads and writes the four advanced options as values under one registry key, REG_KEY_BASEPATH,
 * through the library's async registry helpers. Load opens the key, fills a new AdvancedSettings
 * from int values and then clears IsDirty. In that step, flags become bools, and codes become
 * SpoolJobs and WindowsAPFSettings values. Save opens the same key and writes the same four value
 * names back as ints. It reports the outcome as a bool instead of throwing. Both methods use the
 * same value names and the same int encodings, so each value Save writes is the one Load reads.
 */
namespace Server_Control_Panel.Models.Services
{
    using System;
    using Microsoft.Win32;
    using Server_Control_Panel.Models.Settings;
    using Beldemex.Library;
    using System.Threading.Tasks;
    using Beldemex.Library.DataAccess;
    using Beldemex.Library.RegistryAccess;

    public class RegistryAdvancedSettingsService : IDataProvider<AdvancedSettings>
    {
        private const string REG_KEY_BASEPATH = "SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint";

        /// <summary>
        /// Codes stored under dwSpoolJobs; Load passes IMMEDIATE (0) as the fallback when reading
        /// that value.
        /// </summary>
        private const int REG_OPTION_ADVANCED_SPOOL_JOBS_IMMEDIATE = 0;
        private const int REG_OPTION_ADVANCED_SPOOL_JOBS_COMPLETE = 1;
        private const int REG_OPTION_ADVANCED_SPOOL_JOBS_DIRECT = 2;
        /// <summary>
        /// Codes stored under dwAttRawOnly; Load passes CLIENT (0) as the fallback when reading
        /// that value.
        /// </summary>
        private const int REG_OPTION_ADVANCED_APF_CLIENT = 0;
        private const int REG_OPTION_ADVANCED_APF_ENABLED = 1;
        private const int REG_OPTION_ADVANCED_APF_DISABLED = 2;

        private const string REG_OPTION_ADVANCED_SPOOL_JOBS = "dwSpoolJobs";
        private const string REG_OPTION_ADVANCED_PRINT_SPOOL_FIRST = "bPrintSpooledFirst";
        private const string REG_OPTION_ADVANCED_RAW_ONLY = "dwAttRawOnly";
        private const string REG_OPTION_ADVANCED_CLIENT_UPDATE = "ClientUpdate";


        public async Task<AdvancedSettings> Load()
        {
            // Load has no try/catch. A failure to open the key or read a value reaches the caller
            // as an exception, unlike Save, which turns failures into false.
            using (RegistryKey key = await Beldemex.Library.RegistryAccess.Utilities.CreateSubKeyAsync(REG_KEY_BASEPATH, true, false))
            {
                AdvancedSettings settings = new AdvancedSettings();

                // Automatic Client Updates
                settings.AutomaticClientUpdates = (await Beldemex.Library.RegistryAccess.Utilities.GetValueAsync<int>(key, REG_OPTION_ADVANCED_CLIENT_UPDATE, 1)) == 1 ? true : false;

                // Spool jobs first
                settings.PrintSpooledFirst = (await Beldemex.Library.RegistryAccess.Utilities.GetValueAsync<int>(key, REG_OPTION_ADVANCED_PRINT_SPOOL_FIRST, 0)) == 1 ? true : false;

                // Set up the Spool settings
                settings.SpoolSettings = await Beldemex.Library.RegistryAccess.Utilities.GetValueAsync<SpoolJobs>(key, REG_OPTION_ADVANCED_SPOOL_JOBS, REG_OPTION_ADVANCED_SPOOL_JOBS_IMMEDIATE);

                // Set up the Win API Filtering settings
                settings.WinAPFSettings = await Beldemex.Library.RegistryAccess.Utilities.GetValueAsync<WindowsAPFSettings>(key, REG_OPTION_ADVANCED_RAW_ONLY, REG_OPTION_ADVANCED_APF_CLIENT);

                // Cleared after every value is filled in, so a freshly loaded object reports no
                // pending changes.
                settings.IsDirty = false;

                return settings;
            }
        }

        /// <summary>
        /// Bools are written as 1 or 0 and read back by comparing with 1, so a stored 2 would load
        /// as false. Returns true only when the key opened and all four writes finished.
        /// </summary>
        public async Task<bool> Save(AdvancedSettings settings)
        {
            bool success = false;
            try
            {
                // Get the reg key to store our settings
                using (RegistryKey key = await Beldemex.Library.RegistryAccess.Utilities.CreateSubKeyAsync(REG_KEY_BASEPATH, true, false))
                {
                    // A null key skips every write and leaves success false.
                    if (key != null)
                    {
                        // Automatic client updates
                        await Beldemex.Library.RegistryAccess.Utilities.SetValueAsync(key, REG_OPTION_ADVANCED_CLIENT_UPDATE, settings.AutomaticClientUpdates ? 1 : 0);

                        // Spool Jobs
                        await Beldemex.Library.RegistryAccess.Utilities.SetValueAsync(key, REG_OPTION_ADVANCED_PRINT_SPOOL_FIRST, settings.PrintSpooledFirst ? 1 : 0);
                        // The value is written as its int form, matching Load, which reads that
                        // int back as SpoolJobs; the same holds for WindowsAPFSettings below.
                        await Beldemex.Library.RegistryAccess.Utilities.SetValueAsync(key, REG_OPTION_ADVANCED_SPOOL_JOBS, (int)settings.SpoolSettings);

                        // Win API Filtering
                        await Beldemex.Library.RegistryAccess.Utilities.SetValueAsync(key, REG_OPTION_ADVANCED_RAW_ONLY, (int)settings.WinAPFSettings);

                        // Reached only after all writes succeed. If one write throws, IsDirty
                        // keeps its old value, while the writes before it may already be stored.
                        settings.IsDirty = false;

                        success = true;
                    }
                }
            }
            catch (Exception)
            {
                // The exception is dropped here; the caller learns only that the save failed.
                success = false;
            }

            return success;
        }
    }
}
