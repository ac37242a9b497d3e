using System.Threading.Tasks;
using Xunit;
using MainViewModel = Simplify_Suite_License.ViewModels.MainViewModel;

namespace Program.Tests
{
    public class LicenseTests
    {
        public LicenseTests()
        {
            TestRegistry.Clear();
        }

        [Fact]
        public void The_program_shows_the_stored_version()
        {
            TestRegistry.Write("SOFTWARE\\Beldemex\\Common", "Version", "7.1.0");

            Assert.Equal("7.1.0", new MainViewModel().VersionViewModel.Version);
        }

        [Fact]
        public async Task The_connection_test_shows_the_refusal_and_leaves_the_pane_closable()
        {
            var licensing = new MainViewModel().LicensingViewModel;
            // Connect always refuses, so the status reports a refusal.
            licensing.LicenseServer = "licenses.example";

            // The command is not awaited, so UpdateIsClosableAsync runs while the test is in
            // progress. The pane must still end up closable.
            Task test = licensing.TestConnectionCommandAsync.ExecuteAsync(null);
            await licensing.UpdateIsClosableAsync();
            await test;

            Assert.True(licensing.IsClosable);
            Assert.Equal("The license server licenses.example refused the connection.", licensing.Status);
        }
    }
}
