/*
 * Writes a debug log entry before and after each MediatR request, including the request type name,
 * the request data and the response.
 */
using MediatR;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Application.Common.Behaviours;

internal class LoggingBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse> where TRequest : notnull, IRequest<TResponse>
{
    private readonly ILogger<LoggingBehavior<TRequest, TResponse>> _logger;

    public LoggingBehavior(ILogger<LoggingBehavior<TRequest, TResponse>> logger)
    {
        _logger = logger;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        // When debug logging is off, the request goes straight on, and neither the request nor the
        // response is passed to the logger.
        if (!_logger.IsEnabled(LogLevel.Debug))
        {
            return await next();
        }
        _logger.LogDebug("Starting request '{requestName}' with data {@request}...", typeof(TRequest).Name, request);
        var response = await next();
        _logger.LogDebug("Finished request '{requestName}' with response {@response} !", typeof(TRequest).Name, response);
        return response;
    }
}
