/*
 * Converts FluentResults errors into the FrontendFormResponse that web forms receive. A single
 * error may be an application error, an application property error or a validation property error.
 * When there are several errors, each must be a validation property error; they are gathered as
 * property and message pairs. Each message shown comes from the error's ErrorTranslation metadata.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Web.Library;

namespace LicenseActivationManager.Web.Library.Extensions;

internal static class FrontendFormExtension
{
    internal static FrontendFormResponse ToFrontendFormResponseError(this IEnumerable<IError> errors)
    {
        // An empty list throws. BaseController calls this only for failed results. Any, Count and
        // First each enumerate the sequence again.
        if (!errors.Any())
        {
            throw new ArgumentException("There should be at least one error !", nameof(errors));
        }

        if (errors.Count() == 1)
        {
            var error = errors.First();

            if (error is ApplicationError applicationError)
            {
                // First throws InvalidOperationException if the key is missing, so each error
                // handled here must carry ErrorTranslation metadata, and property errors must also
                // carry PropertyName.
                var errorTranslation = applicationError.Metadata.First(x => x.Key == "ErrorTranslation").Value;

                return FrontendFormResponse.Error(errorTranslation.ToString()!);
            }
            else if (error is ApplicationPropertyError applicationPropertyError)
            {
                var propertyName = applicationPropertyError.Metadata.First(x => x.Key == "PropertyName").Value;
                var errorTranslation = applicationPropertyError.Metadata.First(x => x.Key == "ErrorTranslation").Value;

                return FrontendFormResponse.PropertyError(propertyName.ToString()!, errorTranslation.ToString()!);
            }
            else if (error is ValidationPropertyError validationPropertyError)
            {
                var propertyName = validationPropertyError.Metadata.First(x => x.Key == "PropertyName").Value;
                var errorTranslation = validationPropertyError.Metadata.First(x => x.Key == "ErrorTranslation").Value;

                return FrontendFormResponse.PropertyError(propertyName.ToString()!, errorTranslation.ToString()!);
            }
            else
            {
                throw new NotImplementedException($"Unexpected error type '{error.GetType()}' !");
            }
        }
        else
        {
            // With more than one error, any error that is not a validation property error throws.
            // For example, two validation errors on Email and Password give two pairs, in order.
            var validationErrors = new List<KeyValuePair<string, string>>();

            foreach (var error in errors)
            {
                if (error is ValidationPropertyError validationPropertyError)
                {
                    var propertyName = validationPropertyError.Metadata.First(x => x.Key == "PropertyName").Value;
                    var errorTranslation = validationPropertyError.Metadata.First(x => x.Key == "ErrorTranslation").Value;

                    validationErrors.Add(new KeyValuePair<string, string>(propertyName.ToString()!, errorTranslation.ToString()!));
                }
                else
                {
                    throw new NotImplementedException($"Unexpected error type '{error.GetType()}' !");
                }
            }

            return FrontendFormResponse.PropertyErrors(validationErrors);
        }
    }
}
