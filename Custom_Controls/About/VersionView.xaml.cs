using System.Windows.Controls;

namespace Custom_Controls.About
{
    public partial class VersionView : UserControl
    {
        public VersionView()
        {
            InitializeComponent();
        }
    }
}
