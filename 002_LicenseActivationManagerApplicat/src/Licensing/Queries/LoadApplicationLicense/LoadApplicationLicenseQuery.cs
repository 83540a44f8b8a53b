using LicenseActivationManager.Application.Common.ApplicationLicensing;

namespace LicenseActivationManager.Application.Licensing.Queries.LoadApplicationLicense;

/// <summary>
/// The licence the application currently runs on: the demo licence until one is activated.
/// </summary>
public record LoadApplicationLicenseQuery : BaseQuery<ApplicationLicense>;

internal class LoadApplicationLicenseQueryHandler(IApplicationLicenseProvider applicationLicenseProvider)
    : IRequestHandler<LoadApplicationLicenseQuery, ApplicationLicense>
{
    public Task<ApplicationLicense> Handle(LoadApplicationLicenseQuery query, CancellationToken cancellationToken)
    {
        return Task.FromResult(applicationLicenseProvider.GetLicense());
    }
}
