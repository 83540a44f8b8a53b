/*
 * Issues and removes the cookie that holds the signed-in account, using ASP.NET Core's default
 * cookie scheme. The only claim stored is the account id under the Sid claim type.
 */
namespace LicenseActivationManager.Web.Library.Extensions
{
    using Microsoft.AspNetCore.Authentication;
    using Microsoft.AspNetCore.Authentication.Cookies;
    using Microsoft.AspNetCore.Http;
    using System.Security.Claims;

    public static class CookieAuthenticationExtension
    {
        private const int SessionDurationDays = 1;
        /// <summary>
        /// Internal so other extensions in this library can read the account id back from the same
        /// claim type.
        /// </summary>
        internal const string AccountIdStorage = ClaimTypes.Sid;

        public static async Task CreateAuthenticatonCookie(this HttpContext httpContext, Guid accountId, bool rememberMe)
        {
            var claims = new List<Claim>
            {
                new Claim(AccountIdStorage, accountId.ToString()),
            };
            var claimsIdentity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme);

            // With rememberMe the cookie is persistent and expires one year after sign-in. Without
            // it the browser keeps a session cookie, and the ticket inside still expires
            // SessionDurationDays later. For example, a sign-in at 10:00 UTC stays valid until
            // 10:00 UTC the next day.
            await httpContext.SignInAsync
            (
                CookieAuthenticationDefaults.AuthenticationScheme,
                new ClaimsPrincipal(claimsIdentity),
                new AuthenticationProperties
                {
                    IsPersistent = rememberMe,
                    ExpiresUtc = rememberMe ? DateTime.UtcNow.AddYears(1) : DateTime.UtcNow.AddDays(SessionDurationDays),
                }
            );
        }

        /// <summary>
        /// Used by the Authorized filter when the session no longer validates.
        /// </summary>
        public static async Task ClearAuthenticationCookie(this HttpContext httpContext)
        {
            await httpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
        }
    }
}
