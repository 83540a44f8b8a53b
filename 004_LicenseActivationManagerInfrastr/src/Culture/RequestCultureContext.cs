using LicenseActivationManager.Application.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;

namespace LicenseActivationManager.Infrastructure.Culture;

/// <summary>
/// The culture request localization chose for the current request; en-US outside a request.
/// </summary>
internal class RequestCultureContext(IHttpContextAccessor httpContextAccessor) : ICultureContext
{
    private const string DefaultCulture = "en-US";

    public string GetCurrentCultureOrDefault() =>
        httpContextAccessor.HttpContext?.Features.Get<IRequestCultureFeature>()?.RequestCulture.UICulture.Name ?? DefaultCulture;
}
