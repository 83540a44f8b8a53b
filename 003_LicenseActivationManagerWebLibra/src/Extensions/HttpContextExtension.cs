/*
 * HttpContext helpers for the client IP, the authentication state, the account id claim, and the
 * account stored for the request in Items under one key. SetAccount must run before
 * GetAccountOrThrow in the same request, and calling it a second time throws.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace LicenseActivationManager.Web.Library.Extensions;

public static class HttpContextExtension
{
    #region Constants
    private const string ItemsAccountKey = "Account";
    #endregion

    #region Public
    public static string GetRequestIpAddressOrThrow(this HttpContext httpContext)
    {
        // If no remote address is known, this throws instead of returning an empty value.
        if (httpContext.Connection.RemoteIpAddress == null)
        {
            throw new Exception("Unable to resolve client IP address !");
        }

        return httpContext.Connection.RemoteIpAddress.ToString();
    }

    public static bool IsRequestAuthenticated(this HttpContext httpContext)
    {
        // A missing identity counts as not authenticated.
        if (httpContext.User.Identity == null)
        {
            return false;
        }

        return httpContext.User.Identity.IsAuthenticated;
    }

    public static Guid GetAccountIdOrThrow(this HttpContext httpContext)
    {
        if (!httpContext.IsRequestAuthenticated())
        {
            throw new Exception("Http context must be authenticated to get account identifier !");
        }

        // The id comes from the first Sid claim. A missing claim throws from First, and a value
        // that is not a GUID makes Guid.Parse throw FormatException.
        return Guid.Parse(httpContext.User.Claims.First(x => x.Type == ClaimTypes.Sid).Value);
    }

    public static HttpContextAccountDto GetAccountOrThrow(this HttpContext httpContext)
    {
        if (!httpContext.Items.TryGetValue(ItemsAccountKey, out var value))
        {
            throw new Exception("Http context account data not found !");
        }

        // The cast throws InvalidCastException if some other type was stored under the key.
        return (HttpContextAccountDto)value!;
    }

    public static void SetAccount(this HttpContext httpContext, HttpContextAccountDto account)
    {
        // A null account is rejected here, so GetAccountOrThrow never returns null for an account
        // stored through this method.
        ArgumentNullException.ThrowIfNull(account);

        if (httpContext.Items.ContainsKey(ItemsAccountKey))
        {
            throw new InvalidOperationException("Http context account data already set !");
        }

        httpContext.Items.Add(ItemsAccountKey, account);
    }
    #endregion
}
