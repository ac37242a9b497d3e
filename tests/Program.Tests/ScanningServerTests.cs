using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Beldemex.Library.RegistryAccess.Scanning;
using Custom_Controls.About;
using ScanningServer.ViewModels;
using Xunit;

namespace Program.Tests
{
    public class ScanningServerTests
    {
        private const string Scanning = "SOFTWARE\\Beldemex\\Scanning\\";

        public ScanningServerTests()
        {
            TestRegistry.Clear();
        }

        [Fact]
        public async Task The_configuration_loads_back_clean_and_About_shows_the_server_version()
        {
            var accessor = new ServerSettingsRegistryAccessor();
            // On a cleared registry, Load throws until the server key holds a Version.
            await Assert.ThrowsAsync<InvalidOperationException>(() => accessor.Load());

            TestRegistry.Write(Scanning + "Server", "Version", "2.4.0");
            ScanningServerSettings settings = await accessor.Load();
            settings.Port = 8443;
            Assert.True(await accessor.Save(settings));

            ScanningServerSettings loaded = await accessor.Load();
            Assert.Equal(8443, loaded.Port);
            Assert.Equal("2.4.0", loaded.Version);
            // Settings that have just been loaded start clean.
            Assert.False(loaded.IsDirty);
            var program = new MainViewModel();

            await program.UpdateViewCommandAsync.ExecuteAsync(ViewType.About);

            var about = Assert.IsType<AboutViewModel>(program.SelectedViewModel);
            // The About page fills in its version later, so the test polls.
            Assert.True(TestRegistry.Eventually(() => about.Version == "2.4.0"));
        }

        [Fact]
        public async Task Profiles_are_created_renamed_read_listed_deleted_and_turned_on()
        {
            // The argument is the name that new profiles receive.
            var profiles = new ProfilesRegistryAccessor("New Scan Profile");

            Profile first = await profiles.Create(new Profile());
            Profile second = await profiles.Create(new Profile());
            // Ids start at 1 and rise by one with each Create.
            Assert.Equal((1, "New Scan Profile"), (first.Id, first.Name));
            Assert.Equal(2, second.Id);

            second.Name = "Invoices";
            Assert.True(await profiles.Update(second.Id, second));
            Assert.False(second.IsDirty);
            Assert.Equal("Invoices", (await profiles.Get(2)).Name);
            Assert.Equal(new[] { "New Scan Profile", "Invoices" }, (await profiles.GetAll()).Select(p => p.Name));

            Assert.True(await profiles.Delete(1));
            // Deleting a missing id returns false, while Get and Update on it throw
            // KeyNotFoundException.
            Assert.False(await profiles.Delete(1));
            await Assert.ThrowsAsync<KeyNotFoundException>(() => profiles.Get(1));
            await Assert.ThrowsAsync<KeyNotFoundException>(() => profiles.Update(1, first));
            // Profiles are not renumbered after a delete: the remaining one keeps id 2.
            Assert.Equal(2, (await profiles.GetAll()).Single().Id);

            // On a cleared registry, profiles start disabled.
            Assert.False(await profiles.IsEnabled());
            Assert.True(await profiles.SetEnabled(true));
            Assert.True(await profiles.IsEnabled());
        }

        [Fact]
        public async Task Sessions_recorded_by_the_service_load_with_their_scanners()
        {
            // The session id is the subkey name under Users, and each scanner sits under Scanners
            // with its own index.
            TestRegistry.Write(Scanning + "Users\\3", "UserName", "alice");
            TestRegistry.Write(Scanning + "Users\\3", "MachineName", "desk-7");
            TestRegistry.Write(Scanning + "Users\\3\\Scanners\\0", "FriendlyName", "Flatbed");
            TestRegistry.Write(Scanning + "Users\\3\\Scanners\\1", "FriendlyName", "Sheet feeder");
            TestRegistry.Write(Scanning + "Users\\9", "UserName", "bob");

            // Load gives no order, so the users are sorted by session.
            var users = (await new UsersRegistryAccessor().Load()).OrderBy(u => u.SessionId).ToList();

            Assert.Equal(new[] { 3, 9 }, users.Select(u => u.SessionId));
            Assert.Equal(("alice", "desk-7"), (users[0].UserName, users[0].MachineName));
            Assert.Equal(new[] { "Flatbed", "Sheet feeder" }, users[0].ClientScanners.Select(s => s.FriendlyName));
            // A user without a Scanners key gets an empty list, not null.
            Assert.Empty(users[1].ClientScanners);
        }
    }
}
