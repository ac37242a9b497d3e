using System.Windows.Controls;

namespace Server_Control_Panel.Views
{
    public partial class GeneralView : UserControl
    {
        public GeneralView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
