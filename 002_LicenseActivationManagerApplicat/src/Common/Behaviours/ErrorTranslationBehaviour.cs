/*
 * Runs after the rest of the MediatR pipeline. When the response is a FluentResults result with
 * errors, it adds localized text under the "ErrorTranslation" metadata key to each error that
 * carries a non-blank "ErrorTranslationKey". When an error also holds an
 * "ErrorPlaceholderProperties" dictionary, its values are substituted into the text. Errors
 * without a key are left unchanged.
 */
using FluentResults;
using MediatR;

namespace LicenseActivationManager.Application.Common.Behaviours;

internal class ErrorTranslationBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : notnull, IRequest<TResponse>
{
    private readonly IApplicationLocalizer _localizer;

    public ErrorTranslationBehaviour(IApplicationLocalizer localizer)
    {
        _localizer = localizer;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        TResponse response = await next();
        if (response is IResultBase result && result.Errors?.Any() == true)
        {
            foreach (IError error in result.Errors.ToList())
            {
                if (error.Metadata.TryGetValue("ErrorTranslationKey", out var errorTranslationKeyValue) && errorTranslationKeyValue is string errorTranslationKey && !string.IsNullOrWhiteSpace(errorTranslationKey))
                {
                    // This type test also matches the Dictionary<string, object?> that
                    // ApplicationError and ApplicationPropertyError store, because nullable
                    // annotations do not change the runtime type.
                    if (error.Metadata.TryGetValue("ErrorPlaceholderProperties", out var errorPlaceholderPropertiesValue) &&
                        errorPlaceholderPropertiesValue is Dictionary<string, object> errorPlaceholderProperties)
                    {
                        // Dictionary.Add throws if the error already has an "ErrorTranslation"
                        // entry, so each error object may pass through this step only once.
                        error.Metadata.Add("ErrorTranslation", _localizer.LocalizeWithPlaceholders(errorTranslationKey, errorPlaceholderProperties));
                    }
                    else
                    {
                        error.Metadata.Add("ErrorTranslation", _localizer.Localize(errorTranslationKey));
                    }
                }
            }
        }
        return response;
    }
}
