using Server_Control_Panel.Properties;
using Server_Control_Panel.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using Beldemex.Library;

namespace Server_Control_Panel.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainViewModel();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Runs here rather than in the constructor because the window handle, which placement
            // needs, exists only from this point.
            WindowPlacementExtensions.SetPlacement(this, Settings.Default.MainWindowPlacement);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DataContext is MainViewModel viewModel)
            {
                if (viewModel.SelectedViewModel is IConfirmClose closingViewModel)
                {
                    if (!closingViewModel.IsClosable)
                    {
                        // The close is cancelled for now while the user is asked. If the view
                        // becomes closable, Close is issued again through the Dispatcher, since
                        // the continuation may run off the UI thread. That second pass finds
                        // IsClosable true and goes through.
                        closingViewModel.UpdateIsClosableAsync().ContinueWith(action =>
                        {
                            if (closingViewModel.IsClosable)
                            {
                                Dispatcher.Invoke(() => { Close(); });
                            }
                        });
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Placement is stored only when the close actually proceeds.
            Settings.Default.MainWindowPlacement = this.GetPlacement();
            Settings.Default.Save();

            base.OnClosing(e);
        }
    }
}
