using System.Collections.Generic;
using System.Threading.Tasks;
using Beldemex.Library;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess.Scanning;
using Beldemex.Library.ScrewDriverFiles;

namespace Custom_Controls.About
{
    /// <summary>
    /// The product's version and the versions of its files.
    /// </summary>
    public class AboutViewModel : VersionViewModel
    {
        public ObservableCollectionEx<ScrewDriverFile> Files { get; } = new ObservableCollectionEx<ScrewDriverFile>();

        /// <summary>
        /// The version is the value Version of HKLM\keyPath; the files are listed once the source
        /// has loaded them.
        /// </summary>
        public AboutViewModel(IDataSource<IEnumerable<ScrewDriverFile>> files, string keyPath)
            : base(keyPath, "Version")
        {
            _ = LoadFilesAsync(files);
        }

        /// <summary>
        /// The scanning server's version, once its settings have loaded; it lists no files.
        /// </summary>
        public AboutViewModel(IDataSource<ScanningServerSettings> settings)
        {
            _ = LoadVersionAsync(settings);
        }

        private async Task LoadVersionAsync(IDataSource<ScanningServerSettings> settings)
        {
            Version = (await settings.Load()).Version;
        }

        private async Task LoadFilesAsync(IDataSource<IEnumerable<ScrewDriverFile>> files)
        {
            Files.Reset(await files.Load());
        }
    }
}
