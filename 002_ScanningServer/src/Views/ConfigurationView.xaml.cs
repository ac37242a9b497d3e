using System.Windows.Controls;

namespace ScanningServer.Views
{
    public partial class ConfigurationView : UserControl
    {
        public ConfigurationView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
