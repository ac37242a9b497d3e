using System.Threading.Tasks;

namespace Beldemex.Library.DataAccess
{
    /// <summary>
    /// Loads a T from where it is kept.
    /// </summary>
    public interface IDataSource<T>
    {
        Task<T> Load();
    }
}
