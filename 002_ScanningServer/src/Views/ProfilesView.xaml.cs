using System.Windows.Controls;

namespace ScanningServer.Views
{
    public partial class ProfilesView : UserControl
    {
        public ProfilesView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
