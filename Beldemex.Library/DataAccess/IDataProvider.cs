using System.Threading.Tasks;

namespace Beldemex.Library.DataAccess
{
    /// <summary>
    /// Loads and saves a T; Save reports failure as false.
    /// </summary>
    public interface IDataProvider<T> : IDataSource<T>
    {
        Task<bool> Save(T data);
    }
}
