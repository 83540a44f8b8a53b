/*
 * Adds the current account id to NLog's scope context for authenticated requests, so log entries
 * written further down the pipeline can include it as "AccountId".
 */
namespace LicenseActivationManager.Web.Library.Middlewares
{
    using LicenseActivationManager.Web.Library.Extensions;
    using Microsoft.AspNetCore.Http;
    using NLog;

    public class CurrentAccountLoggingMiddleware
    {
        private const string CurrentAccountIdKey = "AccountId";

        private readonly RequestDelegate _next;

        public CurrentAccountLoggingMiddleware(RequestDelegate next)
        {
            this._next = next;
        }

        public async Task InvokeAsync(HttpContext context)
        {
            if (context.IsRequestAuthenticated())
            {
                var accountId = context.GetAccountIdOrThrow();
                // The property is pushed before calling the next middleware, so all downstream
                // logging during this request sees it.
                ScopeContext.PushProperty(CurrentAccountIdKey, accountId);
            }

            await _next(context);
        }
    }
}
