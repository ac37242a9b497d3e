using System.Windows.Controls;

namespace Custom_Controls.About
{
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            InitializeComponent();
        }
    }
}
