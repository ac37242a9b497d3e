using System.Collections.Generic;
using System.Threading.Tasks;

namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// The scan profiles and whether profiles are in use. Get, Create and Update report failure by
    /// throwing.
    /// </summary>
    public interface IScanningProfileRepository
    {
        Task<IEnumerable<Profile>> GetAll();

        Task<Profile> Get(int id);

        /// <summary>
        /// Stores a new profile and returns it with its id and name.
        /// </summary>
        Task<Profile> Create(Profile profile);

        Task<bool> Update(int id, Profile profile);

        /// <summary>
        /// False when there is no such profile.
        /// </summary>
        Task<bool> Delete(int id);

        Task<bool> IsEnabled();

        /// <summary>
        /// False when the state could not be stored.
        /// </summary>
        Task<bool> SetEnabled(bool enabled);
    }
}
