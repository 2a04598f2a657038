using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ZENVAREL.ServicesModel.Threading
{
    /// <summary>
    /// Extensions to make it a little easy to manage tasks in the callback codepath
    /// </summary>
    static public class TaskHelper
    {
        /// <summary>
        /// ConfigureAwait has no effect here because the task is never awaited. It is
        /// fire-and-forget: exceptions stay on the unobserved task and no caller sees them.
        /// </summary>
        static public void RunBackgroundTask(Func<Task> fn)
        {
            // For now, we don't really need to use ContinueTask because the background task will do a similar thing - there's no
            // direct UI impact in the task we're kicking off.
            Task.Run(fn).ConfigureAwait(false);
        }

        static public void RunLongBackgroundTask(Func<Task> fn)
        {
            // StartNew with a Func<Task> returns a Task<Task>. Only the outer task is discarded,
            // and it ends once the inner task starts, not when the work finishes.
            Task.
                Factory.
                StartNew(fn, TaskCreationOptions.LongRunning).
                ConfigureAwait(false);
        }

        /// <summary>
        /// Convenience function that invokes an action on a task if needed. Makes it easy to hive off heavy-lifting 
        /// to a dedicated thread, like a background task in the IDE, while still providing a more responsive UI
        /// to inputs.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="fn"></param>
        static public void InvokeOn(ISynchronizeInvoke host, Action fn)
        {
            if (host.InvokeRequired)
            {
                // When marshalled, the action runs later and the call returns at once; otherwise
                // it runs synchronously on the calling thread.
                host.BeginInvoke(fn, null);
                return;
            }
            fn();
        }
    }
}
