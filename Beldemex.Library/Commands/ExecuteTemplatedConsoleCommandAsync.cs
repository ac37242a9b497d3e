using System;
using System.Threading.Tasks;

namespace Beldemex.Library.Commands
{
    /// <summary>
    /// Runs an asynchronous action with the command parameter as a TParam. Always executable.
    /// </summary>
    public class ExecuteTemplatedConsoleCommandAsync<TParam, TResult> : IAsyncCommand
    {
        private readonly Func<TParam, Task<TResult>> _command;

        public ExecuteTemplatedConsoleCommandAsync(Func<TParam, Task<TResult>> command)
        {
            _command = command;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// async void cannot be awaited, and an exception from the command goes to the
        /// synchronization context. Callers that need the result or the error use ExecuteAsync.
        /// </summary>
        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        public Task ExecuteAsync(object parameter)
        {
            // A failed cast throws here, before any task is returned.
            return _command((TParam)parameter);
        }
    }
}
