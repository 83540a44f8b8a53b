using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Application.Common.LicenseTokenProviders;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Application.PublicPages.Commands.ActivateLicense;

/// <summary>
/// Activates the licence with the key from the caller's address and answers its client licence
/// token, signed with the private key of the licence's product.
/// </summary>
internal class ActivateLicenseCommandHandler(
    IApplicationDbContext context,
    ITimeProvider timeProvider,
    ILicenseTokenProvider licenseTokenProvider) : IRequestHandler<ActivateLicenseCommand, Result<ClientLicenseTokenDto>>
{
    public async Task<Result<ClientLicenseTokenDto>> Handle(ActivateLicenseCommand command, CancellationToken cancellationToken)
    {
        var license = await context.Licenses
            .Include(x => x.Product)
            .Include(x => x.Customer)
            .Include(x => x.Features)
            .Include(x => x.Limitations)
            .FirstOrDefaultAsync(x => x.ActivationKey == command.ActivationKey, cancellationToken);

        if (license is null)
        {
            return Result.Fail(new LicenseNotFoundError());
        }

        if (license.Status == ELicenseStatus.Revoked)
        {
            return Result.Fail(new LicenseRevokedError());
        }

        if (license.Status == ELicenseStatus.Activated)
        {
            return Result.Fail(new LicenseAlreadyActivatedError());
        }

        license.Activate(command.IpAddress, timeProvider.GetOffsetNow());
        await context.SaveChangesAsync(cancellationToken);

        var licenseToken = licenseTokenProvider.Create(license, license.Product.PrivateKey);
        var clientLicenseToken = new ColonSplittedClientLicenseTokenConverter().ToClientLicenseToken(licenseToken);

        return Result.Ok(new ClientLicenseTokenDto(clientLicenseToken.StringValue));
    }
}

internal class ActivateLicenseCommandValidator : AbstractValidator<ActivateLicenseCommand>
{
    public ActivateLicenseCommandValidator()
    {
        RuleFor(x => x.ActivationKey)
            .NotEmpty()
            .MaximumLength(64)
            .WithName("common.public_pages.license.activation_key");

        RuleFor(x => x.IpAddress)
            .NotNull();
    }
}

public class LicenseNotFoundError() : ApplicationPropertyError(nameof(ActivateLicenseCommand.ActivationKey), TranslationKey)
{
    private const string TranslationKey = "application.public_pages.commands.activate_license.license_not_found_error";
}

public class LicenseRevokedError() : ApplicationPropertyError(nameof(ActivateLicenseCommand.ActivationKey), TranslationKey)
{
    private const string TranslationKey = "application.public_pages.commands.activate_license.license_revoked_error";
}

public class LicenseAlreadyActivatedError() : ApplicationPropertyError(nameof(ActivateLicenseCommand.ActivationKey), TranslationKey)
{
    private const string TranslationKey = "application.public_pages.commands.activate_license.license_already_activated_error";
}
