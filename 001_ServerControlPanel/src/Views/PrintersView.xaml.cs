using System.Windows.Controls;

namespace Server_Control_Panel.Views
{
    public partial class PrintersView : UserControl
    {
        public PrintersView()
        {
            // Loads the XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
