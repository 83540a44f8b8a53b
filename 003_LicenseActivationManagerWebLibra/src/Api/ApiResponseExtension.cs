/*
 * Turns FluentResults outcomes into MVC action results. Success becomes 200 OK carrying the value,
 * or an empty object when there is no value. Failure becomes 400 Bad Request with a body built
 * from the error list. The private converter reads the "PropertyName" and "ErrorTranslation"
 * metadata entries, so an error missing either key makes First throw. A lone error may be an
 * ApplicationError, ApplicationPropertyError or ValidationPropertyError, but with several errors
 * only ValidationPropertyError is accepted, and any other type throws NotImplementedException
 * instead of producing a response.
 */
using LicenseActivationManager.Application.Common.Errors;
using FluentResults;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Library.Api
{
    public static class ApiResponseExtension
    {
        public static IActionResult ToApiResponse<TResponse>(
            this IResult<TResponse> result)
        {
            if (!result.IsSuccess)
                return new BadRequestObjectResult(result.Errors.ToApiRequestResponse());
            
            return new OkObjectResult(result.Value);
        }

        public static IActionResult ToApiResponse(
            this IResultBase result)
        {
            if (!result.IsSuccess)
                return new BadRequestObjectResult(result.Errors.ToApiRequestResponse());
            
            // An empty anonymous object makes success serialize as "{}" rather than as an empty
            // body.
            return new OkObjectResult(new { });
        }

        private static ApiBadRequestResponse ToApiRequestResponse(
            this IEnumerable<IError> errors)
        {
            // Only failed results reach this method, and an empty error list throws rather than
            // returning a body that holds no errors.
            if (!errors.Any())
                throw new ArgumentException("There should be at least one error !", nameof(errors));

            // Request simplification 
            if (errors.Count() == 1)
            {
                var error = errors.First();

                if (error is ApplicationError applicationError)
                {
                    var errorTranslation = applicationError.Metadata
                        .First(x => x.Key == "ErrorTranslation").Value.ToString();

                    // An ApplicationError is not tied to a property, so the property name is null,
                    // and the error code is the runtime class name of the error.
                    return ApiBadRequestResponse
                        .WithError(null,
                            applicationError.GetType().Name,
                            errorTranslation);
                }
                
                if (error is ApplicationPropertyError applicationPropertyError)
                {
                    var propertyName = applicationPropertyError.Metadata
                        .First(x => x.Key == "PropertyName").Value.ToString();

                    var errorTranslation = applicationPropertyError.Metadata
                        .First(x => x.Key == "ErrorTranslation").Value.ToString();

                    return ApiBadRequestResponse
                        .WithError(propertyName,
                            applicationPropertyError.GetType().Name,
                            errorTranslation);
                }
                if (error is ValidationPropertyError validationPropertyError)
                {
                    var propertyName = validationPropertyError.Metadata
                        .First(x => x.Key == "PropertyName").Value.ToString();

                    var errorTranslation = validationPropertyError.Metadata
                        .First(x => x.Key == "ErrorTranslation").Value.ToString();

                    return ApiBadRequestResponse
                        .WithError(propertyName,
                            validationPropertyError.GetType().Name,
                            errorTranslation);
                }
                
                // A single error of any other type throws, so it surfaces as an exception rather
                // than as a 400 response.
                throw new NotImplementedException($"Unexpected error type '{error.GetType()}' !");
            }

            var badRequestErrors = new List<ApiBadRequestError>();

            // With two or more errors, every one must be a ValidationPropertyError, and a single
            // other type in the list makes the whole conversion throw.
            foreach (var error in errors)
            {
                if (error is ValidationPropertyError validationPropertyError)
                {
                    var propertyName = validationPropertyError.Metadata
                    .First(x => x.Key == "PropertyName").Value.ToString();

                    var errorTranslation = validationPropertyError.Metadata
                        .First(x => x.Key == "ErrorTranslation").Value.ToString();

                    badRequestErrors.Add(new ApiBadRequestError(propertyName, validationPropertyError.GetType().Name, errorTranslation));
                }
                else
                {
                    throw new NotImplementedException($"Unexpected error type '{error.GetType()}' !");
                }
            }

            return new ApiBadRequestResponse(badRequestErrors);
        }
    }
}
