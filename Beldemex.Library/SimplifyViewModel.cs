using System;

namespace Beldemex.Library
{
    /// <summary>
    /// Base of every view model; whoever shows it sets CloseAction to take it away again.
    /// </summary>
    public class SimplifyViewModel : ObservableObject
    {
        public Action CloseAction { get; set; }
    }
}
