/*
 * Maps the general endpoint options between a GeneralSettings object and values under the Endpoint
 * registry key. Load reads the version, the client printer count, the recapture delay and the add
 * method directly, then splits the QueryFlags bitmask into eight boolean properties. Save writes
 * the same values back in the same order and rebuilds QueryFlags from those booleans. IsDirty is
 * cleared only once every value has been handled, and Save turns any exception into a false result
 * instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;
using Microsoft.Win32;
using Server_Control_Panel.Models.Settings;
using Beldemex.Library;

namespace Server_Control_Panel.Models.Services
{
    public class RegistryGeneralSettingsService : IDataProvider<GeneralSettings>
    {
        #region fields
        /// <summary>
        /// Bits of the QueryFlags value; each boolean property handled in Load and Save corresponds
        /// to one of these bits.
        /// </summary>
        const int PRINTER_QUERYFLAG_DEFAULT_SET = 0x00000001;
        const int PRINTER_QUERYFLAG_DEFAULT_ONLY = 0x00000002;
        const int PRINTER_QUERYFLAG_DEFAULT_SPOOF = 0x00000004;
        const int PRINTER_QUERYFLAG_DEFAULT_PRIORITY = 0x00000008;
        const int PRINTER_QUERYFLAG_DEFAULT_MONITOR = 0x00000010;

        const int PRINTER_QUERYFLAG_PRINTER_ADD = 0x00000020;
        const int PRINTER_QUERYFLAG_PRINTER_REMOVE = 0x00000040;
        const int PRINTER_QUERYFLAG_PRINTER_UPDATE = 0x00000080;

        const int PRINTER_QUERYFLAG_DEFAULT_RECAPTURE = 0x00000100;
        const int PRINTER_QUERYFLAG_PRINTER_WAIT = 0x00000200;
        const int PRINTER_QUERYFLAG_PRINTER_REQUERY = 0x00000400;
        const int PRINTER_QUERYFLAG_PRINTER_RECONNECT = 0x00000800;

        /// <summary>
        /// Numeric values for the QueryMethod value; Load uses ADDALL as the fallback when nothing
        /// is stored.
        /// </summary>
        const int PRINTER_QUERYMETHOD_ADDNONE = 0;
        const int PRINTER_QUERYMETHOD_ADDALL = 1;
        const int PRINTER_QUERYMETHOD_ADDDEFAULT = 2;
        const int PRINTER_QUERYMETHOD_ADDNUM = 3;

        /// <summary>
        /// Fallback for the recapture delay when QueryRecaptureDelayInS is absent.
        /// </summary>
        const int REG_OPTION_GENERAL_RECAPTURE_TIME = 30;

        const string REG_OPTION_GENERAL_VERSION = "Version";
        const string REG_OPTION_GENERAL_QUERY_METHOD = "QueryMethod";
        const string REG_OPTION_GENERAL_QUERY_FLAGS = "QueryFlags";
        const string REG_OPTION_GENERAL_QUERY_NUM = "QueryNum";
        const string REG_OPTION_GENERAL_QUERY_RECAPTURE = "QueryRecaptureDelayInS";
        #endregion

        #region events
        #endregion

        #region properties

        #endregion

        public async Task<GeneralSettings> Load()
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true))
            {
                GeneralSettings settings = new GeneralSettings();

                settings.Version = await Utilities.GetValueAsync<string>(key, REG_OPTION_GENERAL_VERSION, string.Empty);
                // Missing values fall back to 0 for the count and 30 for the delay, just as the
                // version falls back to an empty string.
                settings.AddClientNumber = await Utilities.GetValueAsync<int>(key, REG_OPTION_GENERAL_QUERY_NUM, 0);
                settings.RecaptureDefaultDelay = await Utilities.GetValueAsync<int>(key, REG_OPTION_GENERAL_QUERY_RECAPTURE, REG_OPTION_GENERAL_RECAPTURE_TIME);

                // A missing QueryMethod value reads as PRINTER_QUERYMETHOD_ADDALL.
                settings.AddMethod = await Utilities.GetValueAsync<ClientPrinterAddMethod>(key, REG_OPTION_GENERAL_QUERY_METHOD, PRINTER_QUERYMETHOD_ADDALL);

                // Fallback mask used only when QueryFlags is absent: 0x001 | 0x004 | 0x100 | 0x800
                // = 0x905, so a fresh key reads with default set, spoofing, recapture and
                // DeleteOnDisconnect on, and AlwaysAddClientDefault plus the three monitor options
                // off.
                int queryFlag = PRINTER_QUERYFLAG_DEFAULT_SET | PRINTER_QUERYFLAG_DEFAULT_SPOOF | PRINTER_QUERYFLAG_DEFAULT_RECAPTURE | PRINTER_QUERYFLAG_PRINTER_RECONNECT;
                queryFlag = await Utilities.GetValueAsync<int>(key, REG_OPTION_GENERAL_QUERY_FLAGS, queryFlag);

                // Each property is true when its bit is set; for example a stored 0x60 turns on
                // only MonitorClientNew and MonitorClientRemoved.
                settings.AllowDefaultSpoofing = (queryFlag & PRINTER_QUERYFLAG_DEFAULT_SPOOF) == PRINTER_QUERYFLAG_DEFAULT_SPOOF;
                settings.AlwaysAddClientDefault = (queryFlag & PRINTER_QUERYFLAG_DEFAULT_PRIORITY) == PRINTER_QUERYFLAG_DEFAULT_PRIORITY;
                settings.SetClientDefaultAsServerDefault = (queryFlag & PRINTER_QUERYFLAG_DEFAULT_SET) == PRINTER_QUERYFLAG_DEFAULT_SET;
                // DeleteOnDisconnect is carried in the 0x800 bit, the one named PRINTER_RECONNECT,
                // both here and in Save.
                settings.DeleteOnDisconnect = (queryFlag & PRINTER_QUERYFLAG_PRINTER_RECONNECT) == PRINTER_QUERYFLAG_PRINTER_RECONNECT;
                settings.MonitorClientDefault = (queryFlag & PRINTER_QUERYFLAG_DEFAULT_MONITOR) == PRINTER_QUERYFLAG_DEFAULT_MONITOR;
                settings.MonitorClientNew = (queryFlag & PRINTER_QUERYFLAG_PRINTER_ADD) == PRINTER_QUERYFLAG_PRINTER_ADD;
                settings.MonitorClientRemoved = (queryFlag & PRINTER_QUERYFLAG_PRINTER_REMOVE) == PRINTER_QUERYFLAG_PRINTER_REMOVE;
                settings.RecaptureDefault = (queryFlag & PRINTER_QUERYFLAG_DEFAULT_RECAPTURE) == PRINTER_QUERYFLAG_DEFAULT_RECAPTURE;

                // Cleared after every property is assigned so the returned object starts clean.
                settings.IsDirty = false;

                return settings;
            }
        }

        public async Task<bool> Save(GeneralSettings settings)
        {
            bool success = false;

            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true))
                {
                    // With a null key nothing is written, success stays false and IsDirty is kept.
                    if (key != null)
                    {
                        await Utilities.SetValueAsync(key, REG_OPTION_GENERAL_VERSION, settings.Version);
                        await Utilities.SetValueAsync(key, REG_OPTION_GENERAL_QUERY_NUM, settings.AddClientNumber);
                        await Utilities.SetValueAsync(key, REG_OPTION_GENERAL_QUERY_RECAPTURE, settings.RecaptureDefaultDelay);
                        // The add method is stored as its integer value, the same form Load reads
                        // back with ADDALL as its fallback.
                        await Utilities.SetValueAsync(key, REG_OPTION_GENERAL_QUERY_METHOD, (int)settings.AddMethod);

                        // Built from zero, so only the eight bits tied to properties survive a
                        // save; the 0x80, 0x200 and 0x400 bits are never set here, and any stored
                        // earlier are cleared.
                        int queryFlag = 0;

                        if (settings.AllowDefaultSpoofing) queryFlag |= PRINTER_QUERYFLAG_DEFAULT_SPOOF;
                        if (settings.AlwaysAddClientDefault) queryFlag |= PRINTER_QUERYFLAG_DEFAULT_PRIORITY;
                        if (settings.SetClientDefaultAsServerDefault) queryFlag |= PRINTER_QUERYFLAG_DEFAULT_SET;
                        if (settings.DeleteOnDisconnect) queryFlag |= PRINTER_QUERYFLAG_PRINTER_RECONNECT;
                        if (settings.MonitorClientDefault) queryFlag |= PRINTER_QUERYFLAG_DEFAULT_MONITOR;
                        if (settings.MonitorClientNew) queryFlag |= PRINTER_QUERYFLAG_PRINTER_ADD;
                        if (settings.MonitorClientRemoved) queryFlag |= PRINTER_QUERYFLAG_PRINTER_REMOVE;
                        if (settings.RecaptureDefault) queryFlag |= PRINTER_QUERYFLAG_DEFAULT_RECAPTURE;

                        // Written after the scalar values; if any earlier write throws, the catch
                        // returns false, values already written stay in the registry and IsDirty
                        // stays set.
                        await Utilities.SetValueAsync(key, REG_OPTION_GENERAL_QUERY_FLAGS, queryFlag);

                        //mark as clean for save operation
                        settings.IsDirty = false;

                        success = true;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            // True only when the key was obtained and every value, including QueryFlags, was
            // written without an exception.
            return success;
        }
    }
}
