/*
 * Stops requests whose runtime type carries RequiresValidLicenseAttribute once the current license
 * has expired. In that case it returns a failed result holding ApplicationLicenseExpiredError,
 * with the expiration converted to local time, and the handler is not called. Licenses without an
 * expiration date, and requests without the attribute, continue unchanged.
 */
using System.Reflection;
using FluentResults;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Errors;
using MediatR;

namespace LicenseActivationManager.Application.Common.Behaviours;

internal class RequiresValidLicenseBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : class, IRequest<TResponse>
    where TResponse : class
{
    private readonly IApplicationLicenseProvider _applicationLicenseProvider;
    private readonly ITimeProvider _timeProvider;

    public RequiresValidLicenseBehaviour(IApplicationLicenseProvider applicationLicenseProvider, ITimeProvider timeProvider)
    {
        _applicationLicenseProvider = applicationLicenseProvider;
        _timeProvider = timeProvider;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        bool licenseRequired = request.GetType().GetCustomAttributes<RequiresValidLicenseAttribute>().Any();
        if (licenseRequired)
        {
            ApplicationLicense license = _applicationLicenseProvider.GetLicense();
            // Expiry is inclusive: a license whose expiration equals the current instant is
            // already rejected.
            if (license.ExpirationDateTime != null && license.ExpirationDateTime <= _timeProvider.GetOffsetNow())
            {
                Result result = Result.Fail(new ApplicationLicenseExpiredError(_timeProvider.ToLocalDateTime(license.ExpirationDateTime.Value)));
                // The conversion is resolved at run time through dynamic, so the non-generic
                // Result must be convertible to TResponse; otherwise this cast throws.
                return (TResponse)(dynamic)result;
            }
        }
        return await next();
    }
}
