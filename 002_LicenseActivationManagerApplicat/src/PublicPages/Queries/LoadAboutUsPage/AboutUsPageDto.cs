/*
 * Holds whether the about-us page is shown and its HTML content.
 */
namespace LicenseActivationManager.Application.PublicPages.Queries.LoadAboutUsPage;

public record AboutUsPageDto(bool Show, string Html);
