using System.Windows.Controls;

namespace Custom_Controls.Licensing
{
    public partial class LicensingView : UserControl
    {
        public LicensingView()
        {
            InitializeComponent();
        }
    }
}
