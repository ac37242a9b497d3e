using System;
using System.Windows.Input;

namespace Beldemex.Library.Commands
{
    /// <summary>
    /// Runs an action with the command parameter as a T. Always executable.
    /// </summary>
    public class ExecuteTemplatedConsoleCommand<T> : ICommand
    {
        private readonly Action<T> _command;

        public ExecuteTemplatedConsoleCommand(Action<T> command)
        {
            _command = command;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _command((T)parameter);
        }
    }
}
