/*
 * Parameterless query answered with the application owner's name and URL.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadApplicationOwner;

public record LoadApplicationOwnerQuery : BaseQuery<ApplicationOwnerDto>;
