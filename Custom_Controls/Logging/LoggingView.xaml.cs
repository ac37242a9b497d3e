using System.Windows.Controls;

namespace Custom_Controls.Logging
{
    public partial class LoggingView : UserControl
    {
        public LoggingView()
        {
            InitializeComponent();
        }
    }
}
