/*
 * Command carrying an activation key and caller IP, answered with a Result wrapping a
 * ClientLicenseTokenDto.
 */
using LicenseActivationManager.Application.Common.Contracts;
using FluentResults;

namespace LicenseActivationManager.Application.PublicPages.Commands.ActivateLicense;

public record ActivateLicenseCommand(string ActivationKey, string IpAddress) : BaseCommand<Result<ClientLicenseTokenDto>>;
