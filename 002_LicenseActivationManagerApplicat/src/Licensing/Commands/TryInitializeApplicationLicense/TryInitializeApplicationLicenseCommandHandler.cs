/*
 * Reads the stored client license token from the first settings row, converts it from its
 * colon-split text form, checks it against the built-in public key, parses it and installs the
 * result in the application license provider. Success is reported as a bool: a missing token, a
 * failed check or any exception yields false, so Handle returns false instead of throwing.
 */
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Client.ClientLicenseParser;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Client.LicenseTokenValidators;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.Licensing.Commands.TryInitializeApplicationLicense;

/// <summary>
/// Handles the attempt to load and activate the application license.
/// </summary>
internal class TryInitializeApplicationLicenseCommandHandler : IRequestHandler<TryInitializeApplicationLicenseCommand, bool>
{
    private readonly IClientLicenseTokenConverter _clientLicenseTokenConverter;
    private readonly IApplicationDbContext _context;
    private readonly IApplicationLicenseProvider _applicationLicenseProvider;
    private readonly IClientLicenseParser _clientLicenseParser;
    private readonly ILicenseTokenValidator _licenseTokenValidator;
    private readonly IHardcodedSettings _hardcodedSettings;

    public TryInitializeApplicationLicenseCommandHandler(IApplicationDbContext context, IApplicationLicenseProvider applicationLicenseProvider, IClientLicenseParser clientLicenseParser, ILicenseTokenValidator licenseTokenValidator, IHardcodedSettings hardcodedSettings)
    {
        // The converter is created here rather than injected, so the token text format is fixed to
        // the colon-split form.
        _clientLicenseTokenConverter = new ColonSplittedClientLicenseTokenConverter();
        _context = context;
        _applicationLicenseProvider = applicationLicenseProvider;
        _clientLicenseParser = clientLicenseParser;
        _licenseTokenValidator = licenseTokenValidator;
        _hardcodedSettings = hardcodedSettings;
    }

    public async Task<bool> Handle(TryInitializeApplicationLicenseCommand request, CancellationToken cancellationToken)
    {
        try
        {
            string? licenseToken = await _context.Settings.Select(x => x.LicenseSettings.ClientLicenseToken).FirstOrDefaultAsync(cancellationToken);
            // No settings row and a row without a token both give null here.
            if (licenseToken == null)
                return false;

            var license = _clientLicenseTokenConverter.ToLicenseToken(new Client.ClientLicenseTokens.ClientLicenseToken(licenseToken));
            // The license is installed only after this check passes, so a token failing validation
            // leaves the provider untouched.
            if (!_licenseTokenValidator.IsValid(license, _hardcodedSettings.LicensePublicKey))
                return false;
            
            var clientLicense = _clientLicenseParser.Parse(license);
            _applicationLicenseProvider.SetLicense(clientLicense);
            return true;
        }
        catch
        {
            // Any exception, including cancellation or a malformed token, becomes false.
            return false;
        }
    }
}
