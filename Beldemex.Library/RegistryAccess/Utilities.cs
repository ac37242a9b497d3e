using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Beldemex.Library.RegistryAccess
{
    /// <summary>
    /// Registry access under HKEY_LOCAL_MACHINE, run off the calling thread.
    /// </summary>
    public static class Utilities
    {
        private const string ENDPOINT_KEY = "SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint";

        /// <summary>
        /// Opens HKLM\path, creating it when it is missing; registry32 picks the 32-bit view.
        /// </summary>
        public static Task<RegistryKey> CreateSubKeyAsync(string path, bool writable, bool registry32 = false)
        {
            return Task.Run(() =>
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registry32 ? RegistryView.Registry32 : RegistryView.Registry64))
                {
                    return hklm.CreateSubKey(path, writable);
                }
            });
        }

        /// <summary>
        /// The value as a T, or defaultValue when it is missing; an enum T is read from the stored
        /// number.
        /// </summary>
        public static Task<T> GetValueAsync<T>(RegistryKey key, string name, object defaultValue)
        {
            return Task.Run(() =>
            {
                object value = key.GetValue(name, defaultValue);
                if (typeof(T).IsEnum)
                    return (T)Enum.ToObject(typeof(T), value);
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            });
        }

        public static Task SetValueAsync(RegistryKey key, string name, object value)
        {
            return Task.Run(() => key.SetValue(name, value));
        }

        /// <summary>
        /// Deletes the subkey and everything under it; a missing subkey is no error.
        /// </summary>
        public static Task DeleteSubKeyTreeAsync(RegistryKey key, string name)
        {
            return Task.Run(() => key.DeleteSubKeyTree(name, false));
        }

        /// <summary>
        /// The folder the product is installed in, empty when it is not recorded.
        /// </summary>
        public static async Task<string> SDInstallPath()
        {
            using (RegistryKey key = await CreateSubKeyAsync(ENDPOINT_KEY, false))
            {
                return await GetValueAsync<string>(key, "InstallPath", string.Empty);
            }
        }
    }
}
