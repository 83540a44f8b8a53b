namespace LicenseActivationManager.Application.Licensing.Commands.TryInitializeApplicationLicense;

/// <summary>
/// Loads the stored application licence at startup; answers whether a valid one was found.
/// </summary>
public record TryInitializeApplicationLicenseCommand : BaseCommand<bool>;

/// <summary>
/// The command carries nothing to check; the validator exists for ValidationBehaviour.
/// </summary>
internal class TryInitializeApplicationLicenseCommandValidator : AbstractValidator<TryInitializeApplicationLicenseCommand>;
