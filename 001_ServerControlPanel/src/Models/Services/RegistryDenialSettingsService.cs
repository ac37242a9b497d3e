/*
 * Reads and writes printer denial options in the registry: a bitmask under the Endpoint key says
 * whether local and network printers are denied, and each driver has its own subkey under
 * Printing\Drivers whose Restrictions value marks it as denied. Load builds a DenialSettings from
 * that bitmask and from LoadDeniedDrivers, then clears the dirty flags on both the settings and
 * its driver collection. Save writes the bitmask first and then hands the driver collection to
 * SaveDeniedDrivers, which replaces the whole Drivers subtree. Save turns any exception, including
 * one from the driver rewrite, into a false result; Load has no such guard.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess;
using Microsoft.Win32;
using Server_Control_Panel.Models.Settings;

namespace Server_Control_Panel.Models.Services
{
    public class RegistryDenialSettingsService : IDataProvider<DenialSettings>
    {
        #region fields
        /// <summary>
        /// Bits of the QueryDenialFlags value: 0x01 denies local printers and 0x02 denies network
        /// printers; both can be set, so a stored 3 denies both.
        /// </summary>
        const int REG_OPTION_DENIAL_FLAG_DENY_LOCAL = 0x01;
        const int REG_OPTION_DENIAL_FLAG_DENY_NETWORK = 0x02;

        /// <summary>
        /// Bit tested in and written to each driver's Restrictions value; it shares the number 0x02
        /// with the network bit above but is kept in a different value.
        /// </summary>
        const int REG_OPTION_DENIAL_RESTRICTION_DENY = 0x02;

        const string REG_OPTION_DENIAL_FLAGS = "QueryDenialFlags";
        const string REG_OPTION_DENIAL_RESTRICTIONS = "Restrictions";
        const string REG_KEY_DRIVERS = "Drivers";
        #endregion

        #region events
        #endregion

        #region properties
        #endregion

        //load
        public async Task<DenialSettings> Load()
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true))
            {
                DenialSettings settings = new DenialSettings();
                // A missing flag value falls back to 0, so both denials read as off; a stored 3
                // sets both properties, while a stored 2 sets only DenyNetworkPrinters.
                int queryFlag = await Utilities.GetValueAsync<int>(key, REG_OPTION_DENIAL_FLAGS, 0);

                settings.DenyLocalPrinters = (queryFlag & REG_OPTION_DENIAL_FLAG_DENY_LOCAL) == REG_OPTION_DENIAL_FLAG_DENY_LOCAL;
                settings.DenyNetworkPrinters = (queryFlag & REG_OPTION_DENIAL_FLAG_DENY_NETWORK) == REG_OPTION_DENIAL_FLAG_DENY_NETWORK;
                settings.DeniedDrivers.Reset(await LoadDeniedDrivers());
                
                // Cleared after the properties and the driver list are filled so the returned
                // object starts clean; the driver collection keeps its own flag, which needs
                // clearing separately.
                settings.IsDirty = false;
                settings.DeniedDrivers.IsDirty = false;

                return settings;
            }
        }

        public async Task<bool> Save(DenialSettings settings)
        {
            bool success = false;

            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint", true))
                {
                    // With a null key no write happens, success stays false and both dirty flags
                    // are kept.
                    if (key != null)
                    {
                        // The mask is rebuilt from zero, so any other bits previously stored in
                        // QueryDenialFlags are dropped on save.
                        int queryFlag = 0;

                        if (settings.DenyLocalPrinters) queryFlag |= REG_OPTION_DENIAL_FLAG_DENY_LOCAL;
                        if (settings.DenyNetworkPrinters) queryFlag |= REG_OPTION_DENIAL_FLAG_DENY_NETWORK;

                        await Utilities.SetValueAsync(key, REG_OPTION_DENIAL_FLAGS, queryFlag);
                        // Runs only after the flag value is written; if the driver rewrite throws,
                        // the catch returns false while the new flag value stays written and the
                        // dirty flags stay set.
                        await SaveDeniedDrivers(settings.DeniedDrivers);

                        //mark as clean for save operation
                        settings.IsDirty = false;
                        settings.DeniedDrivers.IsDirty = false;

                        success = true;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// loads server drivers
        /// </summary>
        private async Task<IEnumerable<Driver>> LoadDeniedDrivers()
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Printing\\Drivers", true))
            {
                ICollection<Driver> drivers = new List<Driver>();
                // Every driver subkey becomes a Driver, denied or not; an empty Drivers key gives
                // an empty list.
                foreach (string driverName in key.GetSubKeyNames())
                {
                    using (RegistryKey driverKey = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Printing\\Drivers\\" + driverName, true))
                    {
                        // Only the 0x02 bit decides: a Restrictions of 3 gives 3 & 2 = 2, so
                        // denied; a value of 1 gives 0, so not denied; a missing value reads as 0.
                        bool isdenied = (await Utilities.GetValueAsync<int>(driverKey, REG_OPTION_DENIAL_RESTRICTIONS, 0) & REG_OPTION_DENIAL_RESTRICTION_DENY) == REG_OPTION_DENIAL_RESTRICTION_DENY;
                        drivers.Add(new Driver()
                        {
                            Name = driverName,
                            IsDenied = isdenied
                        });
                    }
                }

                return drivers;
            }
        }
        private async Task SaveDeniedDrivers(IEnumerable<Driver> drivers)
        {
            // The deletion is done from the parent Printing key because the Drivers key itself is
            // the one being removed.
            using (RegistryKey key = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Printing", true))
            {
                // do a tree delete which also recursively deletes child nodes
                // subsequent save ops will gen new nodes for each winspooler
                await Utilities.DeleteSubKeyTreeAsync(key, REG_KEY_DRIVERS);

                // Each driver gets a fresh subkey, so drivers that are not denied still come back
                // on the next load with IsDenied false; two drivers with the same name share one
                // subkey and return as a single entry.
                foreach (Driver driver in drivers)
                {
                    using (RegistryKey driverKey = await Utilities.CreateSubKeyAsync("SOFTWARE\\Beldemex\\ScrewDrivers\\Printing\\Drivers\\" + driver.Name, true))
                    {
                        // do driver specific options
                        if (driver.IsDenied)
                        {
                            // Writes exactly 0x02, so any other Restrictions bits that existed
                            // before the tree delete are not restored.
                            await Utilities.SetValueAsync(driverKey, REG_OPTION_DENIAL_RESTRICTIONS, REG_OPTION_DENIAL_RESTRICTION_DENY);
                        }
                    }
                }
            }
        }
    }
}
