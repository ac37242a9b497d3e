using System.Windows;
using System.Windows.Controls;
using Simplify_Suite_License.Properties;
using Simplify_Suite_License.ViewModels;
using Beldemex.Library;

namespace Simplify_Suite_License.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainViewModel _mainViewModel;

        /// <summary>
        /// Builds the view model before any placement or closing logic runs, so OnClosing can
        /// always read _mainViewModel.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            _mainViewModel = new MainViewModel();

            DataContext = _mainViewModel;
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Placement is applied here rather than in the constructor because the window handle
            // only exists once the source is initialized.
            this.SetPlacement(Settings.Default.MainWindowPlacement);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_mainViewModel.LicensingViewModel != null)
            {
                IConfirmClose confirmCloseViewModel = _mainViewModel.LicensingViewModel;
                // Closing is cancelled while the licensing pane reports it cannot close yet; the
                // pane gets a chance to finish first.
                if (!confirmCloseViewModel.IsClosable)
                {
                    // If the pane is not closable check if this is because
                    // is checking for a license. This can take long enough
                    // that we don't want the user to wait for it so show the
                    // pane checking but set to closable, close the pane and
                    // wait for it to finish in the background
                    confirmCloseViewModel.UpdateIsClosableAsync().ContinueWith((action) =>
                    {
                        if (confirmCloseViewModel.IsClosable)
                        {
                            // The continuation runs off the UI thread, so Close must be marshalled
                            // through the Dispatcher. This second Close re-enters OnClosing, now
                            // closable, and falls through to saving placement.
                            Dispatcher.Invoke(() => Close());
                        }
                    });

                    e.Cancel = true;
                    return;
                }
            }

            // Placement is saved only on the closing pass that is not cancelled.
            Settings.Default.MainWindowPlacement = this.GetPlacement();
            Settings.Default.Save();
        }
    }
}
