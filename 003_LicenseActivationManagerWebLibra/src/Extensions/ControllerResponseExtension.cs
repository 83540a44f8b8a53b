/*
 * Turns FluentResults errors from the application layer into ModelState entries so that views and
 * form handlers can show them. A single error may be a model-level ApplicationError or a
 * property-bound ApplicationPropertyError or ValidationPropertyError. Several errors must all be
 * ValidationPropertyError. Each error's text comes from its "ErrorTranslation" metadata entry, and
 * a property-bound error also reads its "PropertyName" entry.
 */
namespace LicenseActivationManager.Web.Library.Extensions
{
    using LicenseActivationManager.Application.Common.Errors;
    using LicenseActivationManager.Web.Library.Controllers;
    using FluentResults;

    internal static class ControllerResponseExtension
    {
        internal static void AddErrorResult(this BaseController controller, IEnumerable<IError> errors)
        {
            // ModelState is cleared before any check, so earlier entries are gone even if the
            // method then throws.
            controller.ModelState.Clear();

            if (!errors.Any())
            {
                throw new ArgumentException("There should be at least one error !", nameof(errors));
            }

            // Count and First enumerate the sequence again, so errors should be a materialized
            // collection.
            if (errors.Count() == 1)
            {
                var error = errors.First();
                if (error is ApplicationError applicationError)
                {
                    // First throws InvalidOperationException when the error has no
                    // "ErrorTranslation" metadata, so every application error must carry one.
                    var errorTranslation = applicationError.Metadata.First(x => x.Key == "ErrorTranslation");
                    var errorTranslationContent = errorTranslation.Value.ToString()!;

                    // An empty key marks a model-level error;
                    // ErrorHtmlHelperExtension.RenderModelErrors reads exactly this key to draw
                    // alert boxes.
                    controller.ModelState.AddModelError(String.Empty, errorTranslationContent);
                    return;
                }

                if (error is ApplicationPropertyError applicationPropertyError)
                {
                    var propertyName = applicationPropertyError.Metadata.First(x => x.Key == "PropertyName");
                    var propertyNameContent = propertyName.Value.ToString()!;

                    var errorTranslation = applicationPropertyError.Metadata.First(x => x.Key == "ErrorTranslation");
                    var errorTranslationContent = errorTranslation.Value.ToString()!;

                    controller.ModelState.AddModelError(propertyNameContent, errorTranslationContent);
                    return;
                }

                if (error is ValidationPropertyError validationPropertyError)
                {
                    var propertyName = validationPropertyError.Metadata.First(x => x.Key == "PropertyName");
                    var propertyNameContent = propertyName.Value.ToString()!;

                    var errorTranslation = validationPropertyError.Metadata.First(x => x.Key == "ErrorTranslation");
                    var errorTranslationContent = errorTranslation.Value.ToString()!;

                    controller.ModelState.AddModelError(propertyNameContent, errorTranslationContent);
                    return;
                }

                // Any other single error type is rejected rather than silently dropped.
                throw new NotImplementedException($"Unexpected error type '{error.GetType()}' !");
            }
            else
            {
                // All errors are collected before any is added, so one unexpected type throws
                // while ModelState is still empty. For two ValidationPropertyErrors ("Username",
                // "Required") and ("Password", "Too short"), both keys are added in order.
                var propertyErrors = new List<KeyValuePair<string, string>>();
                foreach (var error in errors)
                {
                    if (error is ValidationPropertyError validationPropertyError)
                    {
                        var propertyName = validationPropertyError.Metadata.First(x => x.Key == "PropertyName");
                        var propertyNameContent = propertyName.Value.ToString()!;

                        var errorTranslation = validationPropertyError.Metadata.First(x => x.Key == "ErrorTranslation");
                        var errorTranslationContent = errorTranslation.Value.ToString()!;

                        propertyErrors.Add(new KeyValuePair<string, string>(propertyNameContent, errorTranslationContent));
                        continue;
                    }

                    throw new NotImplementedException($"Unexpected error type '{error.GetType()}' !");
                }

                foreach (var propertyError in propertyErrors)
                {
                    controller.ModelState.AddModelError(propertyError.Key, propertyError.Value);
                }
            }
        }
    }
}
