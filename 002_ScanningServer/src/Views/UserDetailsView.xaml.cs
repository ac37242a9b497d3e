using System.Windows.Controls;

namespace ScanningServer.Views
{
    public partial class UserDetailsView : UserControl
    {
        public UserDetailsView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
