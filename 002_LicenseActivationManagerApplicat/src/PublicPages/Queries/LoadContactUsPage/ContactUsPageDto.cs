/*
 * Holds whether the contact-us page is shown and its HTML content.
 */
namespace LicenseActivationManager.Application.PublicPages.Queries.LoadContactUsPage;

public record ContactUsPageDto(bool Show, string Html);
