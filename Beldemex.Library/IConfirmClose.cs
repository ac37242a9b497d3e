using System.Threading.Tasks;

namespace Beldemex.Library
{
    /// <summary>
    /// A view model that may refuse to close, for instance while it holds unsaved changes.
    /// </summary>
    public interface IConfirmClose
    {
        bool IsClosable { get; }

        /// <summary>
        /// Decides, asking the user where needed, whether the view model may close now.
        /// </summary>
        Task UpdateIsClosableAsync();
    }
}
