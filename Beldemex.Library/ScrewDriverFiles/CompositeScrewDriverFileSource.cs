using System.Collections.Generic;
using System.Threading.Tasks;
using Beldemex.Library.DataAccess;

namespace Beldemex.Library.ScrewDriverFiles
{
    /// <summary>
    /// Lists the files of every source, in the order of the sources.
    /// </summary>
    public class CompositeScrewDriverFileSource : IDataSource<IEnumerable<ScrewDriverFile>>
    {
        private readonly IEnumerable<IDataSource<IEnumerable<ScrewDriverFile>>> _sources;

        public CompositeScrewDriverFileSource(IEnumerable<IDataSource<IEnumerable<ScrewDriverFile>>> sources)
        {
            _sources = sources;
        }

        public async Task<IEnumerable<ScrewDriverFile>> Load()
        {
            var files = new List<ScrewDriverFile>();
            foreach (var source in _sources)
                files.AddRange(await source.Load());
            return files;
        }
    }
}
