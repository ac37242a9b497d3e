using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

namespace Program.Tests
{
    /// <summary>
    /// The tests' access to HKLM\SOFTWARE\Beldemex, which they clear before they use it.
    /// </summary>
    public static class TestRegistry
    {
        public static void Clear()
        {
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Beldemex", false);
        }

        public static void Write(string path, string name, object value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
            {
                key.SetValue(name, value);
            }
        }

        public static object Read(string path, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
            {
                return key?.GetValue(name);
            }
        }

        /// <summary>
        /// Waits up to ten seconds for work that a view model started without awaiting it.
        /// </summary>
        public static bool Eventually(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10))
                Thread.Sleep(20);
            return condition();
        }
    }
}
