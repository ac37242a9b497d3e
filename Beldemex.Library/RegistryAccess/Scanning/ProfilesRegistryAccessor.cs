using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// The scan profiles under HKLM\SOFTWARE\Beldemex\Scanning\Profiles: the value Enabled, and a
    /// subkey per profile, named by its id, with the value Name.
    /// </summary>
    public class ProfilesRegistryAccessor : IScanningProfileRepository
    {
        /// <summary>
        /// Relative to HKEY_LOCAL_MACHINE, so writing needs rights to that hive.
        /// </summary>
        private const string KEY_PATH = "SOFTWARE\\Beldemex\\Scanning\\Profiles";
        private const string VALUE_ENABLED = "Enabled";
        private const string VALUE_NAME = "Name";

        private readonly string _newProfileName;

        /// <summary>
        /// New profiles are given newProfileName.
        /// </summary>
        public ProfilesRegistryAccessor(string newProfileName)
        {
            _newProfileName = newProfileName;
        }

        public async Task<IEnumerable<Profile>> GetAll()
        {
            var profiles = new List<Profile>();
            // Ids come in ascending order, and each profile is read separately.
            foreach (int id in await Ids())
                profiles.Add(await Get(id));
            return profiles;
        }

        public async Task<Profile> Get(int id)
        {
            using (RegistryKey key = OpenProfile(id))
            {
                var profile = new Profile { Id = id, Name = await Utilities.GetValueAsync<string>(key, VALUE_NAME, string.Empty) };
                // Setting Name above marked the profile dirty, so a freshly loaded profile is
                // cleared here.
                profile.IsDirty = false;
                return profile;
            }
        }

        /// <summary>
        /// The new profile takes the id after the highest one stored.
        /// </summary>
        public async Task<Profile> Create(Profile profile)
        {
            // With ids 1, 2 and 5 stored the new id is 6; with none stored it is 1. Freed ids
            // below the highest are never reused.
            int id = (await Ids()).DefaultIfEmpty(0).Max() + 1;
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH + "\\" + id, true))
            {
                await Utilities.SetValueAsync(key, VALUE_NAME, _newProfileName);
            }
            // Reads the profile back, so the result shows what was stored and is not dirty.
            return await Get(id);
        }

        public async Task<bool> Update(int id, Profile profile)
        {
            // A missing profile throws here, so the method only returns when the write ran.
            using (RegistryKey key = OpenProfile(id, true))
            {
                await Utilities.SetValueAsync(key, VALUE_NAME, profile.Name);
            }
            // Cleared only after the name was written.
            profile.IsDirty = false;
            return true;
        }

        public async Task<bool> Delete(int id)
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, true))
            {
                // Subkeys are named by the id in decimal, so the id is compared as text.
                if (!key.GetSubKeyNames().Contains(id.ToString()))
                    return false;
                await Utilities.DeleteSubKeyTreeAsync(key, id.ToString());
                return true;
            }
        }

        public async Task<bool> IsEnabled()
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, false))
            {
                // Only exactly 1 counts as enabled; a missing value reads as 0.
                return await Utilities.GetValueAsync<int>(key, VALUE_ENABLED, 0) == 1;
            }
        }

        public async Task<bool> SetEnabled(bool enabled)
        {
            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, true))
                {
                    // Stored as 1 or 0, which is the pair IsEnabled reads.
                    await Utilities.SetValueAsync(key, VALUE_ENABLED, enabled ? 1 : 0);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, including missing rights, is reported as false.
                return false;
            }
        }

        private async Task<IEnumerable<int>> Ids()
        {
            using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, false))
            {
                // Names that are not positive integers, such as "abc", "0" or "-3", map to 0 and
                // are dropped. ToList reads the names before the key is disposed.
                return key.GetSubKeyNames().Select(name => int.TryParse(name, out int id) ? id : 0).Where(id => id > 0).OrderBy(id => id).ToList();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when there is no such profile.
        /// </summary>
        private static RegistryKey OpenProfile(int id, bool writable = false)
        {
            // OpenSubKey returns null for a missing key; that is turned into an exception here.
            return Registry.LocalMachine.OpenSubKey(KEY_PATH + "\\" + id, writable)
                ?? throw new KeyNotFoundException("There is no scan profile " + id + ".");
        }
    }
}
