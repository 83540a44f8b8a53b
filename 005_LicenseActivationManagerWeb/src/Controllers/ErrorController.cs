using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Controllers;

/// <summary>
/// The error page that UseExceptionHandler and UseStatusCodePagesWithReExecute re-execute to; it
/// answers any method, because the failed request is re-executed with its own.
/// </summary>
[ApiExplorerSettings(IgnoreApi = true)]
public class ErrorController : Controller
{
    [Route("Error/Page/{statusCode?}")]
    public IActionResult Page(int? statusCode)
    {
        Response.StatusCode = statusCode ?? StatusCodes.Status500InternalServerError;
        return View(Response.StatusCode);
    }
}
