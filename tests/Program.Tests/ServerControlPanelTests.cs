using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Beldemex.Library.DataAccess;
using Custom_Controls.About;
using Server_Control_Panel.Models;
using Server_Control_Panel.Models.Services;
using Server_Control_Panel.Models.Settings;
using Server_Control_Panel.ViewModels;
using Xunit;

namespace Program.Tests
{
    public class ServerControlPanelTests
    {
        /// <summary>
        /// The key read and written by every page service in these tests.
        /// </summary>
        private const string Endpoint = "SOFTWARE\\Beldemex\\ScrewDrivers\\Endpoint";

        public ServerControlPanelTests()
        {
            TestRegistry.Clear();
        }

        /// <summary>
        /// Gives every settable property but IsDirty a value unlike its neighbours': bools
        /// alternate, numbers and texts differ, enums take their last member.
        /// </summary>
        private static T Filled<T>() where T : new()
        {
            // n is raised before use, so the first property gets 1. Bools get false at odd
            // positions and true at even ones: the third is true. A property that is not bool, int
            // or string must be an enum, or Enum.GetValues throws.
            var settings = new T();
            int n = 0;
            foreach (var property in Properties<T>())
            {
                n++;
                if (property.PropertyType == typeof(bool))
                    property.SetValue(settings, n % 2 == 0);
                else if (property.PropertyType == typeof(int))
                    property.SetValue(settings, n);
                else if (property.PropertyType == typeof(string))
                    property.SetValue(settings, property.Name);
                else
                    property.SetValue(settings, Enum.GetValues(property.PropertyType).Cast<object>().Last());
            }
            return settings;
        }

        private static System.Reflection.PropertyInfo[] Properties<T>()
        {
            // IsDirty is left out because a loaded copy must report false whatever the original
            // held. Read-only properties cannot be set.
            return typeof(T).GetProperties().Where(p => p.CanWrite && p.Name != "IsDirty").ToArray();
        }

        private static async Task RoundTrip<T>(IDataProvider<T> service, T settings)
        {
            // Only writable properties are compared, each with Equals on its boxed value.
            Assert.True(await service.Save(settings));
            T loaded = await service.Load();

            foreach (var property in Properties<T>())
                Assert.Equal(property.GetValue(settings), property.GetValue(loaded));
            // Loading must leave the settings clean.
            Assert.False((bool)typeof(T).GetProperty("IsDirty").GetValue(loaded));
        }

        [Fact]
        public async Task Every_page_service_loads_back_what_it_saved()
        {
            await RoundTrip(new RegistryGeneralSettingsService(), Filled<GeneralSettings>());
            await RoundTrip(new RegistryAdvancedSettingsService(), Filled<AdvancedSettings>());
            await RoundTrip(new RegistryPrinterNamingSettingsService(), Filled<PrinterNamingSettings>());
            await RoundTrip(new RegistryPrinterActionSettingsService(), Filled<PrinterActionSettings>());
            await RoundTrip(new RegistryPrinterExportSettingsService(), Filled<PrinterExportSettings>());
            // These two ints are stored through a mapping, so the position numbers from Filled
            // would not come back. Level 2 maps to depth 16, and dpi300 to its own code.
            var extended = Filled<PrinterExtendedSettings>();
            extended.ColorDepthSetting = 2;
            extended.PrintAsImageDPI = (int)PrintAsImageDPI.dpi300;
            await RoundTrip(new RegistryPrinterExtendedSettingsService(), extended);
        }

        [Fact]
        public async Task An_empty_key_loads_the_documented_defaults()
        {
            GeneralSettings general = await new RegistryGeneralSettingsService().Load();
            AdvancedSettings advanced = await new RegistryAdvancedSettingsService().Load();

            Assert.Equal(ClientPrinterAddMethod.All, general.AddMethod);
            Assert.Equal(30, general.RecaptureDefaultDelay);
            // The default flag mask 0x905.
            Assert.True(general.SetClientDefaultAsServerDefault && general.AllowDefaultSpoofing && general.RecaptureDefault && general.DeleteOnDisconnect);
            Assert.False(general.AlwaysAddClientDefault || general.MonitorClientDefault || general.MonitorClientNew || general.MonitorClientRemoved);
            Assert.True(advanced.AutomaticClientUpdates);
            Assert.False(advanced.PrintSpooledFirst);
            Assert.Equal(SpoolJobs.Immediate, advanced.SpoolSettings);
            Assert.Equal(WindowsAPFSettings.Client, advanced.WinAPFSettings);
        }

        [Fact]
        public async Task General_query_flags_map_to_their_settings_both_ways()
        {
            // Priority, monitor, add and remove, plus the update bit that no setting holds.
            TestRegistry.Write(Endpoint, "QueryFlags", 0x08 | 0x10 | 0x20 | 0x40 | 0x80);
            var service = new RegistryGeneralSettingsService();

            GeneralSettings settings = await service.Load();

            Assert.True(settings.AlwaysAddClientDefault && settings.MonitorClientDefault && settings.MonitorClientNew && settings.MonitorClientRemoved);
            Assert.False(settings.SetClientDefaultAsServerDefault || settings.AllowDefaultSpoofing || settings.RecaptureDefault || settings.DeleteOnDisconnect);

            settings.DeleteOnDisconnect = true;
            settings.MonitorClientNew = false;
            Assert.True(await service.Save(settings));
            // Save rebuilds the value from the settings alone: the update bit 0x80 is lost, 0x20
            // is dropped and 0x800 is added. The result is 0x858.
            Assert.Equal(0x08 | 0x10 | 0x40 | 0x800, TestRegistry.Read(Endpoint, "QueryFlags"));
        }

        [Fact]
        public async Task Extended_colour_depth_and_image_resolution_map_as_documented()
        {
            var service = new RegistryPrinterExtendedSettingsService();
            // Stored colour depth, level shown, depth saved back; an unknown depth loads as 0.
            var colours = new[] { (24, 3, 24), (16, 2, 16), (8, 1, 8), (1, 0, 1), (32, 0, 1) };
            // Stored resolution code, value shown, code saved back; 0 and unknown codes load as SameAsPrinter.
            var resolutions = new[] { (21, PrintAsImageDPI.DraftFax, 21), (26, PrintAsImageDPI.dpi600, 26), (0, PrintAsImageDPI.SameAsPrinter, 20), (99, PrintAsImageDPI.SameAsPrinter, 20) };

            // An unknown depth is not kept: 32 loads as level 0 and is saved back as depth 1.
            foreach (var (stored, level, saved) in colours)
            {
                TestRegistry.Write(Endpoint, "dwColorDepthSetting", stored);
                PrinterExtendedSettings settings = await service.Load();
                Assert.Equal(level, settings.ColorDepthSetting);
                Assert.True(await service.Save(settings));
                Assert.Equal(saved, TestRegistry.Read(Endpoint, "dwColorDepthSetting"));
            }
            // Both 0 and 99 load as SameAsPrinter and are saved back as code 20.
            foreach (var (stored, dpi, saved) in resolutions)
            {
                TestRegistry.Write(Endpoint, "dwPrintAsImageDPI", stored);
                PrinterExtendedSettings settings = await service.Load();
                Assert.Equal(dpi, (PrintAsImageDPI)settings.PrintAsImageDPI);
                Assert.True(await service.Save(settings));
                Assert.Equal(saved, TestRegistry.Read(Endpoint, "dwPrintAsImageDPI"));
            }
        }

        /// <summary>
        /// Mono's registry keeps key names in lower case, so the drivers are named so.
        /// </summary>
        [Fact]
        public async Task Saving_denial_replaces_the_whole_drivers_tree()
        {
            var service = new RegistryDenialSettingsService();
            var settings = new DenialSettings { DenyNetworkPrinters = true };
            settings.DeniedDrivers.Add(new Driver { Name = "driver a", IsDenied = true });
            settings.DeniedDrivers.Add(new Driver { Name = "driver b", IsDenied = false });
            Assert.True(await service.Save(settings));

            DenialSettings loaded = await service.Load();
            Assert.False(loaded.DenyLocalPrinters);
            Assert.True(loaded.DenyNetworkPrinters);
            Assert.Equal(new[] { ("driver a", true), ("driver b", false) }, loaded.DeniedDrivers.Select(d => (d.Name, d.IsDenied)).OrderBy(d => d.Name));
            // The settings and their driver list must each load clean.
            Assert.False(loaded.IsDirty || loaded.DeniedDrivers.IsDirty);

            loaded.DeniedDrivers.Remove(loaded.DeniedDrivers.Single(d => d.Name == "driver a"));
            // Saving replaces the whole drivers tree, so the removed driver does not come back.
            Assert.True(await service.Save(loaded));

            Assert.Equal("driver b", (await service.Load()).DeniedDrivers.Single().Name);
        }

        [Fact]
        public void New_driver_names_take_the_default_then_one_more_than_the_highest_number()
        {
            // The plain name is used while it is free. After that the number is one more than the
            // highest in use, so (4) gives (5) and gaps like (1) and (3) stay unfilled.
            var generator = new NameGenerator("Denied Driver");

            Assert.Equal("Denied Driver", generator.GenerateName(new[] { "Other" }));
            Assert.Equal("Denied Driver (1)", generator.GenerateName(new[] { "Denied Driver" }));
            Assert.Equal("Denied Driver (5)", generator.GenerateName(new[] { "Denied Driver (4)", "Denied Driver", "Denied Driver (2)" }));
        }

        [Fact]
        public async Task Replacement_text_and_denied_driver_edits_make_their_settings_dirty()
        {
            PrinterNamingSettings naming = await new RegistryPrinterNamingSettingsService().Load();
            naming.OnReplacement = "+";
            Assert.True(naming.IsDirty);

            // The Denial page counts the list's own flag as unsaved changes.
            TestRegistry.Write(Endpoint.Replace("Endpoint", "Printing\\Drivers\\driver a"), "Restrictions", 2);
            DenialSettings denial = await new RegistryDenialSettingsService().Load();
            // Changing an item's property, not only adding or removing items, must mark the list
            // dirty.
            Assert.False(denial.DeniedDrivers.IsDirty);
            denial.DeniedDrivers.Single().IsDenied = false;
            Assert.True(denial.DeniedDrivers.IsDirty);
        }

        [Fact]
        public async Task About_lists_the_installed_files_with_their_versions_and_the_product_version()
        {
            string install = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The test's own assemblies are copied under the installed names so that each has a
            // version resource. Both carry 1.0.0.0.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XFormation.dll"), Path.Combine(install, "SDNotify.dll"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LacServer.exe"), Path.Combine(install, "ScrewDrivers Notification Service.exe"));
            TestRegistry.Write(Endpoint, "InstallPath", install);
            TestRegistry.Write(Endpoint, "Version", "7.1.0");
            var program = new MainViewModel();

            await program.UpdateViewCommandAsync.ExecuteAsync(ViewType.About);

            var about = Assert.IsType<AboutViewModel>(program.SelectedViewModel);
            // The version is set when the view is built, while the file list fills in later.
            Assert.Equal("7.1.0", about.Version);
            Assert.True(TestRegistry.Eventually(() => about.Files.Count == 2));
            // The files are listed in this order.
            Assert.Equal(new[] { "SDNotify.dll", "ScrewDrivers Notification Service.exe" }, about.Files.Select(f => f.Name));
            Assert.All(about.Files, f => Assert.Equal("1.0.0.0", f.Version));
        }
    }
}
