using System;
using System.Threading.Tasks;

namespace Beldemex.Library.Commands
{
    /// <summary>
    /// Runs an asynchronous action that takes no parameter.
    /// </summary>
    public class ExecuteConsoleCommandAsync<TResult> : ExecuteTemplatedConsoleCommandAsync<object, TResult>
    {
        public ExecuteConsoleCommandAsync(Func<Task<TResult>> command)
            : base(parameter => command())
        {
        }
    }
}
