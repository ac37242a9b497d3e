using Server_Control_Panel.ViewModels;
using System.Windows.Controls;
using Beldemex.Library;

namespace Server_Control_Panel.Views
{
    /// <summary>
    /// Interaction logic for DenialView.xaml
    /// </summary>
    public partial class DenialView : UserControl
    {
        public DenialView()
        {
            // Builds the controls declared in DenialView.xaml; without it the view shows nothing.
            InitializeComponent();
        }
    }
}
