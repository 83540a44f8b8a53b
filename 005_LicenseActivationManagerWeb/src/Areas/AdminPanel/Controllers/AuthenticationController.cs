/*
 * Handles admin panel login and logout with cookie authentication. The class allows anonymous
 * access, and Logout alone requires Authorized. Each entry point first sends requests that are
 * already authenticated to the admin home page. A login POST sends the credentials and the
 * caller's IP address through the mediator. On success it creates an authentication cookie with
 * the account id and the RememberMe flag, and then hands the result, the model and the home
 * redirect to ActionResult.
 */
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;
using LicenseActivationManager.Web.Areas.AdminPanel.Models.Authentication;
using LicenseActivationManager.Web.Library.Extensions;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers
{
    [Area(nameof(AdminPanel))]
    [Route("[area]/[controller]/[action]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [AllowAnonymous]
    public class AuthenticationController : AuthenticatedController
    {
        private readonly IMediator _mediator;
        private readonly ILogger<AuthenticationController> _logger;

        public AuthenticationController(IMediator mediator, ILogger<AuthenticationController> logger)
        {
            _mediator = mediator;
            _logger = logger;
        }

        [HttpGet]
        [AllowAnonymous]
        public IActionResult Index()
        {
            if (IsRequestAuthenticated)
            {
                return RedirectToAdminPanelHome();
            }
            return RedirectToLoginPage();
        }

        [HttpGet]
        [AllowAnonymous]
        public IActionResult Login()
        {
            if (IsRequestAuthenticated)
            {
                return RedirectToAdminPanelHome();
            }

            // Records the requester's IP on every unauthenticated view of the login form.
            _logger.LogInformation($"New access to login page from ip address '{RequestIpAddress}' !");

            return View(new AuthenticationLoginViewModel());
        }

        [HttpPost]
        [AllowAnonymous]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Login(AuthenticationLoginViewModel model)
        {
            if (IsRequestAuthenticated)
            {
                return RedirectToAdminPanelHome();
            }

            // The request IP travels with the credentials, so the command can use it together with
            // the username and password.
            var result = await _mediator.Send(new AuthenticateLoginCommand(model.Username, model.Password, RequestIpAddress));
            if (result.IsSuccess)
            {
                // The cookie is written to the current HttpContext before the response is chosen,
                // so a successful redirect already carries it.
                await HttpContext.CreateAuthenticatonCookie(result.Value.Id, model.RememberMe);
            }
            return ActionResult(result, model, RedirectToAdminPanelHome);
        }

        [HttpGet]
        [Authorized]
        public async Task<IActionResult> Logout()
        {
            await HttpContext.ClearAuthenticationCookie();
            return RedirectToLoginPage();
        }

        private IActionResult RedirectToAdminPanelHome()
        {
            // Targets the Home controller's Index action in this same area.
            return RedirectToAction("Index", "Home", new { area = nameof(AdminPanel) });
        }

        private IActionResult RedirectToLoginPage()
        {
            return RedirectToAction("Login");
        }
    }
}
