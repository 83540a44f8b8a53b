namespace LicenseActivationManager.Library.Extensions;

public static class AsyncHelper
{
    /// <summary>
    /// Runs the task on the thread pool and blocks until it ends, for code that cannot be async.
    /// </summary>
    public static T RunSync<T>(Func<Task<T>> task) => Task.Run(task).GetAwaiter().GetResult();
}
