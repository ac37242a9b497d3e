using System.Windows;
using ScanningServer.ViewModels;

namespace ScanningServer.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // The view is built before the data context is set.
            InitializeComponent();
            // Each window gets its own view model; none is shared.
            DataContext = new MainViewModel();
        }
    }
}
