using System;

namespace Beldemex.Library.Commands
{
    /// <summary>
    /// Runs an action with the command parameter as it comes.
    /// </summary>
    public class ExecuteConsoleCommand : ExecuteTemplatedConsoleCommand<object>
    {
        public ExecuteConsoleCommand(Action<object> command)
            : base(command)
        {
        }
    }
}
