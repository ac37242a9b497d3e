using System.Windows;

namespace Server_Control_Panel
{
    /// <summary>
    /// Holds no code; the start window is named in the application markup.
    /// </summary>
    public partial class App : Application
    {
    }
}
