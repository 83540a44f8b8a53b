using System.Security.Claims;
using LicenseActivationManager.Application.Common.Identity;
using Microsoft.AspNetCore.Http;

namespace LicenseActivationManager.Infrastructure.Identity;

/// <summary>
/// The signed-in account of the current request, read from its authentication cookie's account id.
/// </summary>
internal class HttpContextIdentityProvider(IHttpContextAccessor httpContextAccessor) : IIdentityProvider
{
    public IAccount GetAccountOrThrow() => TryGetAccount() ?? throw new AccountIdentityUnavaliableException();

    public IAccount? TryGetAccount()
    {
        var user = httpContextAccessor.HttpContext?.User;
        var accountId = user?.Identity?.IsAuthenticated == true ? user.FindFirst(ClaimTypes.Sid)?.Value : null;

        return Guid.TryParse(accountId, out var id) ? new HttpContextAccount(id) : null;
    }

    private record HttpContextAccount(Guid Id) : IAccount;
}
