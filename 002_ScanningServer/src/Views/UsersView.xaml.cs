using System.Windows.Controls;

namespace ScanningServer.Views
{
    public partial class UsersView : UserControl
    {
        public UsersView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
