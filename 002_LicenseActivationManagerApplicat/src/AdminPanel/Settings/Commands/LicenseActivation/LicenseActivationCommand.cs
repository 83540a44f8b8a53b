/*
 * Activates the application license from an activation key. The handler sends the key to the
 * public licensing API, wraps the returned string as a license token, checks its signature against
 * the hardcoded public key, parses it and rejects it if it has expired. A token that passes is
 * saved into the first settings row, and only then handed to the application license provider, so
 * the running license is never ahead of what was persisted. Failures come back as FluentResults
 * errors bound to the ActivationKey property, and the validator limits the key's length.
 */
using FluentResults;
using FluentValidation;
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


namespace LicenseActivationManager.Application.AdminPanel.Settings.Commands.LicenseActivation;

/// <summary>
/// Carries the key the admin entered; the result is either the refreshed license settings or an
/// error.
/// </summary>
public record LicenseActivationCommand(
    string ActivationKey)
    : BaseCommand<Result<LicenseSettingsDto>>
{
}


internal class LicenseActivationCommandHandler
    : IRequestHandler<LicenseActivationCommand, Result<LicenseSettingsDto>>
{
    private readonly ICultureContext _cultureContext;
    private readonly ILicensingPublicApiClient _licensingPublicApiClient;
    private readonly IClientLicenseTokenConverter _clientLicenseTokenConverter;
    private readonly IApplicationLicenseProvider _applicationLicenseProvider;
    private readonly IClientLicenseParser _clientLicenseParser;
    private readonly ILicenseTokenValidator _licenseTokenValidator;
    private readonly IHardcodedSettings _hardcodedSettings;
    private readonly ITimeProvider _timeProvider;
    private readonly IApplicationDbContext _context;
    private readonly ISettingsMapper _mapper;


    public LicenseActivationCommandHandler(
        ICultureContext cultureContext,
        ILicensingPublicApiClient licensingPublicApiClient,
        IApplicationLicenseProvider applicationLicenseProvider,
        IClientLicenseParser clientLicenseParser,
        ILicenseTokenValidator licenseTokenValidator,
        IHardcodedSettings hardcodedSettings,
        ITimeProvider timeProvider,
        IApplicationDbContext context,
        ISettingsMapper mapper)
    {
        _cultureContext = cultureContext;
        _licensingPublicApiClient = licensingPublicApiClient;
        // The converter is not injected: this handler always builds its own
        // ColonSplittedClientLicenseTokenConverter, whatever the container registers.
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
        LicenseActivationCommand command,
        CancellationToken cancellationToken)
    {
        // Exceptions from every step below land in one of the two catch blocks, so they become
        // failed Results instead of propagating.
        try
        {
            // The current culture is forwarded to the licensing API call.
            var culture = _cultureContext.GetCurrentCultureOrDefault();

            var activateLicenseRequest = new License_ActivateLicenseRequest
            {
                ActivationKey = command.ActivationKey
            };
            // The reply carries the signed license as a string. A bad-request reply arrives as
            // PublicLicensingApiException and goes to the first catch.
            var response = await _licensingPublicApiClient.ActivateLicenseAsync(
                culture, activateLicenseRequest, cancellationToken);

            var clientLicenseToken = new ClientLicenseToken(
                response.StringValue);
            var licenseToken = _clientLicenseTokenConverter.ToLicenseToken(clientLicenseToken);
            // The signature is checked before parsing, so no field of an unverified token is read.
            if (!_licenseTokenValidator.IsValid(licenseToken, _hardcodedSettings.LicensePublicKey))
            {
                return Result.Fail(
                    new ClientLicenseTokenSignatureVerificationError());
            }

            var clientLicenseModel = _clientLicenseParser.Parse(licenseToken);

            // A null expiration means the license has no end date. An expiry equal to now counts
            // as expired: a token ending at 12:00 is refused when the clock reads exactly 12:00.
            if (clientLicenseModel.ExpirationDateTime is not null
                && clientLicenseModel.ExpirationDateTime <= _timeProvider.GetOffsetNow())
            {
                // The error gets the expiry both as the offset value and converted to local time,
                // so the message can show either form.
                return Result.Fail(
                    new ClientLicenseTokenExpiredError(
                        clientLicenseModel.ExpirationDateTime.Value,
                        _timeProvider.ToLocalDateTime(clientLicenseModel.ExpirationDateTime.Value))
                );
            }

            // FirstAsync throws when the settings table is empty, and the bare catch then reports
            // that as a parsing error.
            var settingsDto = await _context.Settings.FirstAsync(cancellationToken);
            // If the fetched token equals the one already stored, it is refused with the
            // signature-verification error and nothing is written.
            if (settingsDto.LicenseSettings.ClientLicenseToken == clientLicenseToken.StringValue)
            {
                return Result.Fail(
                    new ClientLicenseTokenSignatureVerificationError());
            }
            settingsDto.LicenseSettings.Update(
                clientLicenseToken.StringValue);

            await _context.SaveChangesAsync(cancellationToken);

            // This runs only after SaveChangesAsync succeeds. If saving throws, the provider keeps
            // its previous license and the caller gets a parsing error.
            _applicationLicenseProvider.SetLicense(clientLicenseModel);

            // The DTO is mapped from the same tracked entity that was just updated, so it already
            // shows the new token.
            return Result.Ok(
                _mapper.ToLicenseDto(settingsDto));
        }
        catch (PublicLicensingApiException<ApiBadRequestResponse> ex)
        {
            // Gathers the message of every error in the API's bad-request body into one
            // LicensingApiError. Every other exception falls to the bare catch below.
            return Result.Fail(
                new LicensingApiError(
                    ex.Result.Errors.Select(x => x.Message).ToList()));
        }
        catch
        {
            // Any other exception, whether from the API call, the converter, the validator, the
            // parser or the database, is reported as a token parsing error.
            return Result.Fail(
                new ClientLicenseTokenParsingError());
        }
    }
}


internal class LicenseActivationCommandValidator
    : AbstractValidator<LicenseActivationCommand>
{
    public LicenseActivationCommandValidator()
    {
        // The key must be non-empty and at most 256 characters. WithName swaps the property name
        // in messages for a translation key.
        RuleFor(x => x.ActivationKey)
            .NotEmpty()
            .MaximumLength(256)
            .WithName("common.admin_panel.settings.license.activation_key");
    }
}


/// <summary>
/// Each error class below pairs the ActivationKey property name with a fixed translation key under
/// license_activation.
/// </summary>
public class ActivationKeyNotFoundError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.license_activation.activation_key_not_found_error";


    public ActivationKeyNotFoundError()
        : base(
            nameof(LicenseActivationCommand.ActivationKey),
            TranslationKey)
    {
    }
}


public class ClientLicenseTokenExpiredError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.license_activation.client_license_token_expired_error";


    /// <summary>
    /// The expiry is passed in two forms, as the named arguments ExpirationDateTime and
    /// LocalDateTime, for use in the translated text.
    /// </summary>
    public ClientLicenseTokenExpiredError(
        DateTimeOffset expirationDateTime,
        DateTime localDateTime)
        : base(
            nameof(LicenseActivationCommand.ActivationKey),
            TranslationKey,
            new()
            {
                ["ExpirationDateTime"] = expirationDateTime,
                ["LocalDateTime"] = localDateTime
            })
    {
    }
}


public class ClientLicenseTokenParsingError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.license_activation.client_license_token_parsing_error";


    public ClientLicenseTokenParsingError()
        : base(
            nameof(LicenseActivationCommand.ActivationKey),
            TranslationKey)
    {
    }
}


public class ClientLicenseTokenSignatureVerificationError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.license_activation.client_license_token_signature_verification_error";


    public ClientLicenseTokenSignatureVerificationError()
        : base(
            nameof(LicenseActivationCommand.ActivationKey),
            TranslationKey)
    {
    }
}


public class LicenseAlreadyActivatedError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.license_activation.license_already_activated_error";


    public LicenseAlreadyActivatedError()
        : base(
            nameof(LicenseActivationCommand.ActivationKey),
            TranslationKey)
    {
    }
}


public class LicenseRevokedError
    : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.license_activation.license_revoked_error";


    public LicenseRevokedError()
        : base(
            nameof(LicenseActivationCommand.ActivationKey),
            TranslationKey)
    {
    }
}
