/*
 * Controller base whose RequestAccount reads the account stored in HttpContext.Items, throwing
 * when none is stored.
 */
using LicenseActivationManager.Web.Library.Extensions;

namespace LicenseActivationManager.Web.Library.Controllers;

public class AuthenticatedController : BaseController
{
    public HttpContextAccountDto RequestAccount => HttpContext.GetAccountOrThrow();
}
