/*
 * Parameterless query answered with the contact-us page's visibility flag and HTML.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadContactUsPage;

public record LoadContactUsPageQuery : BaseQuery<ContactUsPageDto>;
