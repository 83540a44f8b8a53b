/*
 * Times each MediatR request, including all later pipeline steps and the handler. It logs the
 * elapsed milliseconds at debug level below 500 ms and as a warning at 500 ms or more.
 */
using System.Diagnostics;
using MediatR;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Application.Common.Behaviours;

internal class PerformanceBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : notnull, IRequest<TResponse>
{
    private const int WarningAfterMilisecounds = 500;
    
    private readonly ILogger<PerformanceBehaviour<TRequest, TResponse>> _logger;

    public PerformanceBehaviour(ILogger<PerformanceBehaviour<TRequest, TResponse>> logger)
    {
        _logger = logger;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next,
        CancellationToken cancellationToken)
    {
        // Timing happens only when debug logging is enabled. If debug is off, slow requests
        // produce no warning even when warnings are enabled.
        if (!_logger.IsEnabled(LogLevel.Debug))
        {
            return await next();
        }
        var stopwatch = Stopwatch.StartNew();
        var response = await next();
        stopwatch.Stop();
        
        // The bound is strict, so 499 ms logs at debug level and 500 ms logs a warning.
        if (stopwatch.ElapsedMilliseconds < WarningAfterMilisecounds)
        {
            _logger.LogDebug("Completed request '{requestName}' in {milisecounds} ms !", typeof(TRequest).Name, stopwatch.ElapsedMilliseconds);
        }
        else
        {
            _logger.LogWarning("Completed request '{requestName}' in {milisecounds} ms !", typeof(TRequest).Name, stopwatch.ElapsedMilliseconds);
        }
        
        return response;
    }
}
