using System.Windows.Controls;

namespace Server_Control_Panel.Views
{
    public partial class AdvancedView : UserControl
    {
        public AdvancedView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
