/*
 * Measures how long the rest of the pipeline takes for each request and logs the method, path and
 * milliseconds at Debug level. It does no timing at all when Debug logging is off.
 */
namespace LicenseActivationManager.Web.Library.Middlewares
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Logging;
    using System.Diagnostics;

    public class PerformanceLoggingMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly ILogger<PerformanceLoggingMiddleware> _logger;

        public PerformanceLoggingMiddleware(RequestDelegate next, ILogger<PerformanceLoggingMiddleware> logger)
        {
            this._next = next;
            this._logger = logger;
        }

        public async Task InvokeAsync(HttpContext context)
        {
            // Checking the level first avoids creating a Stopwatch and formatting a message that
            // would be discarded.
            bool isDebugEnabled = _logger.IsEnabled(LogLevel.Debug);
            if (!isDebugEnabled)
            {
                await _next(context);
                return;
            }

            var stopwatch = Stopwatch.StartNew();

            await _next(context);

            stopwatch.Stop();
            // Timing is logged only when the downstream pipeline returns; an exception from it
            // skips this line. For example, a 42 ms GET to "/accounts" logs "'GET' request to
            // '/accounts' completed in 42 ms."
            _logger.LogDebug("'{method}' request to '{path}' completed in {elapsedMilliseconds} ms.", context.Request.Method, context.Request.Path, stopwatch.ElapsedMilliseconds);
        }
    }
}
