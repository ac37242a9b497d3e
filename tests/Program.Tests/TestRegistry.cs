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
        /// Tries the condition until it holds, for up to twenty seconds: for work that was started
        /// without being awaited.
        /// </summary>
        public static bool Eventually(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
