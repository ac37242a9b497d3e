/*
 * Shows the main window bound to the shared MainViewModel and restores its saved placement once a
 * window handle exists. The logging view model can stop the close until an async check reports
 * that it may close. Placement is saved only when the close goes ahead.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Simplify_Suite_Logging.ViewModels;
using Beldemex.Library;

namespace Simplify_Suite_Logging;

public partial class MainWindow:Window
{
    public MainWindow()
    {
        InitializeComponent();
        DataContext = MainViewModel.Instance;
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
        base.OnSourceInitialized(e);
        WindowPlacementExtensions.SetPlacement(this, Properties.Settings.Default.MainWindowPlacement);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        if(MainViewModel.Instance.Logging is IConfirmClose closingViewModel)
        {
            if(!closingViewModel.IsClosable)
            {
                // The continuation may run off the UI thread, so Close goes through the Dispatcher
                // and re-enters this method, which then passes the IsClosable check.
                closingViewModel.UpdateIsClosableAsync().ContinueWith(task =>
                {
                    if(closingViewModel.IsClosable)
                    {
                        this.Dispatcher.Invoke(() => Close());
                    }
                });
                e.Cancel = true;
                return;
            }
        }
        Properties.Settings.Default.MainWindowPlacement = WindowPlacementExtensions.GetPlacement(this);
        Properties.Settings.Default.Save();
    }
}
