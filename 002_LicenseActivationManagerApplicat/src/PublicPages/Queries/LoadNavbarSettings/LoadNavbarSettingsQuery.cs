/*
 * Parameterless query answered with which public page links the navbar shows.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadNavbarSettings;

public record LoadNavbarSettingsQuery : BaseQuery<NavbarSettingsDto>;
