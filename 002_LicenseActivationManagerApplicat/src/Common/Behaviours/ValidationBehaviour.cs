/*
 * Validates each command with its FluentValidation validator before the handler runs. A valid
 * command continues down the pipeline. An invalid command gets a failed Result with one
 * ValidationPropertyError per failure, and the handler is skipped. Each error carries a
 * translation key built from the failure's error code, which ErrorTranslationBehaviour can later
 * localize with the failure's placeholder values.
 */
using FluentResults;
using FluentValidation;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using MediatR;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Application.Common.Behaviours;

internal class ValidationBehaviour<TCommand, TResponse> : IPipelineBehavior<TCommand, TResponse>
    where TCommand : BaseCommand<TResponse>
{
    /// <summary>
    /// This prefix is joined to each failure's ErrorCode. For example, code "NotEmptyValidator"
    /// gives "application.common.validation_error.NotEmptyValidator".
    /// </summary>
    private const string ValidationErrorTranslationKeyPrefix = "application.common.validation_error";
    
    /// <summary>
    /// The constraint limits this behaviour to BaseCommand&lt;TResponse&gt; requests, and an
    /// IValidator&lt;TCommand&gt; must be resolvable for each such command.
    /// </summary>
    private readonly IValidator<TCommand> _validator;
    private readonly ILogger<ValidationBehaviour<TCommand, TResponse>> _logger;

    public ValidationBehaviour(IValidator<TCommand> validator, ILogger<ValidationBehaviour<TCommand, TResponse>> logger)
    {
        _validator = validator;
        _logger = logger;
    }

    public async Task<TResponse> Handle(TCommand command, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        var validationResult = await _validator.ValidateAsync(command, cancellationToken);
        if (validationResult.IsValid)
        {
            return await next();
        }
        
        // A new Result starts out successful; it becomes failed once WithError adds the first
        // error.
        Result result = new Result();
        foreach (var validationError in validationResult.Errors)
        {
            result.WithError(new ValidationPropertyError(validationError.PropertyName, $"{ValidationErrorTranslationKeyPrefix}.{validationError.ErrorCode}", validationError.FormattedMessagePlaceholderValues));
        }
        _logger.LogDebug("Found {count} property validation errors when executing command '{commandName}' - {@errors}.", validationResult.Errors.Count(), command.GetType().Name, validationResult.Errors);
        // As in the license check, the Result must convert to TResponse at run time, or this cast
        // throws.
        return (TResponse)(dynamic)result;
    }
}
