/*
 * Builds the client token for one license. It loads the license with its product, customer,
 * features and limitations, creates a token with the product's private key, then converts it into
 * a ClientLicenseToken. Only activated licenses produce a token, and every other case returns
 * null.
 */
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.LicenseTokenProviders;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Domain.Enums;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadClientLicenseToken;

internal class LoadClientLicenseTokenQueryHandler : IRequestHandler<LoadClientLicenseTokenQuery, ClientLicenseToken>
{
    private readonly IApplicationDbContext _context;
    private readonly ILicenseTokenProvider _licenseTokenProvider;
    private readonly IClientLicenseTokenConverter _clientLicenseTokenConverter;

    public LoadClientLicenseTokenQueryHandler(
        IApplicationDbContext context,
        ILicenseTokenProvider licenseTokenProvider)
    {
        _context = context;
        _licenseTokenProvider = licenseTokenProvider;
        // The converter is not supplied by dependency injection. Every handler instance builds its
        // own ColonSplittedClientLicenseTokenConverter.
        _clientLicenseTokenConverter = new ColonSplittedClientLicenseTokenConverter();
    }

    public async Task<ClientLicenseToken> Handle(LoadClientLicenseTokenQuery query, CancellationToken cancellationToken)
    {
        var license = await _context
            .Licenses
            .Include(x => x.Product)
            .Include(x => x.Customer)
            .Include(x => x.Features)
            .Include(x => x.Limitations)
            .FirstOrDefaultAsync(x => x.Id == query.Id, cancellationToken);
        // A missing license and one in any status other than Activated are both answered the same
        // way, with null rather than an error.
        if (license == null || license.Status != ELicenseStatus.Activated)
        {
            return null;
        }

        // The provider receives the full license entity, so its included features, limitations and
        // customer are available when the token is built.
        var licenseToken = _licenseTokenProvider.Create(license, license.Product.PrivateKey);
        return _clientLicenseTokenConverter.ToClientLicenseToken(licenseToken);
    }
}
