/*
 * Parameterless query answered with the about-us page's visibility flag and HTML.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadAboutUsPage;

public record LoadAboutUsPageQuery : BaseQuery<AboutUsPageDto>;
