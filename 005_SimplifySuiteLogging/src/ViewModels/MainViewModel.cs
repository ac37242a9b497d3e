/*
 * Provides one shared view model that exposes a version view model and a logging view model for
 * binding. The constructor starts loading right away. Logging stays null until
 * LoggingViewModel.CreateAsync completes, and its setter raises PropertyChanged so the view picks
 * up the new value.
 */
using System;
using System.Threading.Tasks;
using Custom_Controls.About;
using Custom_Controls.Logging;
using Simplify_Suite_Logging.Properties;
using Beldemex.Library;
using Beldemex.Library.Commands;

namespace Simplify_Suite_Logging.ViewModels;

public class MainViewModel:SimplifyViewModel
{
    static readonly MainViewModel instance=new();
    public static MainViewModel Instance=>instance;

    SimplifyViewModel logging;
    public SimplifyViewModel Logging
    {
        get=>logging;
        set
        {
            logging=value;
            OnPropertyChanged(nameof(Logging));
        }
    }

    VersionViewModel _versionViewModel;
    public VersionViewModel VersionViewModel
    {
        get=>_versionViewModel;
        set
        {
            _versionViewModel=value;
            OnPropertyChanged(nameof(VersionViewModel));
        }
    }

    MainViewModel()
    {
        VersionViewModel=new VersionViewModel("SOFTWARE\\Beldemex\\Common\\","Version");
        // The returned task is not awaited, so construction finishes before loading does.
        LoadAsyncCommand.ExecuteAsync(null);
    }
    IAsyncCommand _loadAsyncCommand;
    public IAsyncCommand LoadAsyncCommand
    {
        get
        {
            // The command is created on first access, which is the constructor call, and the same
            // instance is reused afterwards.
            _loadAsyncCommand??=new ExecuteConsoleCommandAsync<bool>(
                () => LoadAsync());
            return _loadAsyncCommand;
        }
    }
    async Task<bool> LoadAsync()
    {
        bool success=false;
        Logging=await LoggingViewModel.CreateAsync();
        if(Logging is not null)success=true;
        return success;
    }
}
