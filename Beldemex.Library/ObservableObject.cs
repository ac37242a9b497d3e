using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Beldemex.Library
{
    /// <summary>
    /// Base for objects that tell bindings about their property changes.
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the calling property, or for the given name; an empty name
        /// means that every property changed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
