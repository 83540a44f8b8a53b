/*
 * Activates the license from a token the admin pastes in, rather than one fetched with an
 * activation key. The string is converted, its signature is checked against the hardcoded public
 * key, and it is parsed and checked for expiry; only then is it stored in the first settings row
 * and handed to the application license provider. Nothing is persisted until the token is verified
 * and unexpired, and the provider changes only after saving succeeds. The two error classes
 * declared here take precedence over the same-named imported ones, so they bind to the
 * ClientLicenseToken property.
 */
using FluentResults;
using FluentValidation;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.LicenseActivation;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadLicenseSettings;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Client.ClientLicenseParser;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Client.LicenseTokenValidators;
using LicenseActivationManager.Client.LicensingApi;
using MediatR;
using Microsoft.EntityFrameworkCore;


namespace LicenseActivationManager.Application.AdminPanel.Settings.Commands.ManualLicenseActivation;

/// <summary>
/// The raw license token string as pasted; the validator caps it at 32768 characters.
/// </summary>
public record ManualLicenseActivationCommand(
    string ClientLicenseToken)
    : BaseCommand<Result<LicenseSettingsDto>>
{
}


internal class ManualLicenseActivationCommandHandler
    : IRequestHandler<ManualLicenseActivationCommand, Result<LicenseSettingsDto>>
{
    private readonly IClientLicenseTokenConverter _clientLicenseTokenConverter;
    private readonly IApplicationLicenseProvider _applicationLicenseProvider;
    private readonly IClientLicenseParser _clientLicenseParser;
    private readonly ILicenseTokenValidator _licenseTokenValidator;
    private readonly IHardcodedSettings _hardcodedSettings;
    private readonly ITimeProvider _timeProvider;
    private readonly IApplicationDbContext _context;
    private readonly ISettingsMapper _mapper;


    public ManualLicenseActivationCommandHandler(
        IApplicationLicenseProvider applicationLicenseProvider,
        IClientLicenseParser clientLicenseParser,
        ILicenseTokenValidator licenseTokenValidator,
        IHardcodedSettings hardcodedSettings,
        ITimeProvider timeProvider,
        IApplicationDbContext context,
        ISettingsMapper mapper)
    {
        // The converter is built here instead of injected, so this handler always uses
        // ColonSplittedClientLicenseTokenConverter.
        _clientLicenseTokenConverter = new ColonSplittedClientLicenseTokenConverter();
        _applicationLicenseProvider = applicationLicenseProvider;
        _clientLicenseParser = clientLicenseParser;
        _licenseTokenValidator = licenseTokenValidator;
        _hardcodedSettings = hardcodedSettings;
        _timeProvider = timeProvider;
        _context = context;
        _mapper = mapper;
    }


    public async Task<Result<LicenseSettingsDto>> Handle(
        ManualLicenseActivationCommand command,
        CancellationToken cancellationToken)
    {
        try
        {

            // No network call is made: the command's string itself becomes the token.
            var clientLicenseToken = new ClientLicenseToken(
                command.ClientLicenseToken);
            var licenseToken = _clientLicenseTokenConverter.ToLicenseToken(clientLicenseToken);
            // The signature is verified before any field is parsed. The error returned is this
            // file's class, bound to ClientLicenseToken.
            if (!_licenseTokenValidator.IsValid(licenseToken, _hardcodedSettings.LicensePublicKey))
            {
                return Result.Fail(
                    new ClientLicenseTokenSignatureVerificationError());
            }

            var clientLicenseModel = _clientLicenseParser.Parse(licenseToken);

            // The expiry rule is the same as for key activation: null never expires, and an expiry
            // equal to now already fails. ClientLicenseTokenExpiredError comes from the
            // LicenseActivation namespace, so it names the ActivationKey property.
            if (clientLicenseModel.ExpirationDateTime is not null
                && clientLicenseModel.ExpirationDateTime <= _timeProvider.GetOffsetNow())
            {
                return Result.Fail(
                    new ClientLicenseTokenExpiredError(
                        clientLicenseModel.ExpirationDateTime.Value,
                        _timeProvider.ToLocalDateTime(clientLicenseModel.ExpirationDateTime.Value))
                );
            }

            // FirstAsync throws on an empty settings table, and the catch turns that into a
            // parsing error.
            var settingsDto = await _context.Settings.FirstAsync(cancellationToken);
            // Resubmitting the token already stored returns ClientLicenseTokenNotChangedError and
            // writes nothing.
            if (settingsDto.LicenseSettings.ClientLicenseToken == command.ClientLicenseToken)
            {
                return Result.Fail(
                    new ClientLicenseTokenNotChangedError());
            }
            settingsDto.LicenseSettings.Update(
                command.ClientLicenseToken);

            await _context.SaveChangesAsync(cancellationToken);

            // This is reached only after the save succeeds, so a failed save leaves the provider's
            // license unchanged.
            _applicationLicenseProvider.SetLicense(clientLicenseModel);

            return Result.Ok(
                _mapper.ToLicenseDto(settingsDto));
        }
        catch
        {
            // Every exception, database failures included, is reported as this file's parsing
            // error.
            return Result.Fail(
                new ClientLicenseTokenParsingError());
        }
    }
}


internal class ManualLicenseActivationCommandValidator
    : AbstractValidator<ManualLicenseActivationCommand>
{
    public ManualLicenseActivationCommandValidator()
    {
        // The token must be non-empty and at most 32768 characters. Its display name in messages
        // is a translation key.
        RuleFor(x => x.ClientLicenseToken)
            .NotEmpty()
            .MaximumLength(32768)
            .WithName("common.admin_panel.settings.license.client_license_token");
    }
}


/// <summary>
/// Pairs the ClientLicenseToken property name with a translation key under
/// manual_license_activation.
/// </summary>
public class ClientLicenseTokenParsingError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.manual_license_activation.client_license_token_parsing_error";


    public ClientLicenseTokenParsingError()
        : base(
            nameof(ManualLicenseActivationCommand.ClientLicenseToken),
            TranslationKey)
    {
    }
}


/// <summary>
/// Pairs the ClientLicenseToken property name with the manual-activation signature translation key;
/// the handler returns it when verification fails.
/// </summary>
public class ClientLicenseTokenSignatureVerificationError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.manual_license_activation.client_license_token_signature_verification_error";


    public ClientLicenseTokenSignatureVerificationError()
        : base(
            nameof(ManualLicenseActivationCommand.ClientLicenseToken),
            TranslationKey)
    {
    }
}
