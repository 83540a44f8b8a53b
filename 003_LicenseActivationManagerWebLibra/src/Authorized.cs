/*
 * Guards controller actions as an attribute-based authorization filter in three stages: it returns
 * 401 when the request carries no authentication, re-checks the session by sending an
 * AuthenticateSessionCommand through MediatR with the account id and client IP taken from the
 * HttpContext, and on failure signs the cookie out before returning 401. On success it stores an
 * HttpContextAccountDto on the HttpContext so later code in the request can read the current
 * account without another lookup.
 */
namespace LicenseActivationManager.Web.Library
{
    using LicenseActivationManager.Web.Library.Extensions;
    using MediatR;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.Extensions.DependencyInjection;
    using Application = LicenseActivationManager.Application;

    public class Authorized : Attribute, IAsyncAuthorizationFilter
    {
        public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
        {
            if (context is null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // The mediator comes from the request's service scope because an attribute instance
            // cannot receive constructor injection.
            IMediator mediator = context.HttpContext.RequestServices.GetRequiredService<IMediator>();

            if (!context.HttpContext.IsRequestAuthenticated())
            {
                context.Result = new StatusCodeResult(StatusCodes.Status401Unauthorized);
                return;
            }

            var authenticatedAccountResult = await mediator.Send(new Application.Authentication.Commands.AuthenticateSession.AuthenticateSessionCommand
            (
                context.HttpContext.GetAccountIdOrThrow(),
                context.HttpContext.GetRequestIpAddressOrThrow()
            ));
            if (authenticatedAccountResult.IsFailed)
            {
                // Signing the cookie out here stops the browser from presenting the rejected
                // session again on every later request.
                await context.HttpContext.ClearAuthenticationCookie();
                context.Result = new StatusCodeResult(StatusCodes.Status401Unauthorized);
                return;
            }

            var contextAccount = new HttpContextAccountDto(authenticatedAccountResult.Value.Id, authenticatedAccountResult.Value.DisplayName, authenticatedAccountResult.Value.Username);
            // Setting no Result lets the request go on to the action, which can then read this
            // account from the context.
            context.HttpContext.SetAccount(contextAccount);
        }
    }
}
