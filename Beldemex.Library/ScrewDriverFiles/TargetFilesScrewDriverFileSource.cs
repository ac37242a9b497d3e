using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Beldemex.Library.DataAccess;

namespace Beldemex.Library.ScrewDriverFiles
{
    /// <summary>
    /// Lists those of the given files, relative to one folder, that exist, with their file
    /// versions.
    /// </summary>
    public class TargetFilesScrewDriverFileSource : IDataSource<IEnumerable<ScrewDriverFile>>
    {
        private readonly string _folder;
        private readonly IEnumerable<string> _relativePaths;

        public TargetFilesScrewDriverFileSource(string folder, IEnumerable<string> relativePaths)
        {
            _folder = folder;
            _relativePaths = relativePaths;
        }

        public Task<IEnumerable<ScrewDriverFile>> Load()
        {
            return Task.Run(() => (IEnumerable<ScrewDriverFile>)_relativePaths
                .Select(relativePath => Path.Combine(_folder, relativePath))
                .Where(File.Exists)
                .Select(path => new ScrewDriverFile
                {
                    Name = Path.GetFileName(path),
                    Path = path,
                    Version = FileVersionInfo.GetVersionInfo(path).FileVersion
                })
                .ToList());
        }
    }
}
