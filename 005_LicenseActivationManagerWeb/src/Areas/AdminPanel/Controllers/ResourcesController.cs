/*
 * Renders the admin panel's resource pages (terms of service, EULA and contact) as views with no
 * model.
 */
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers;

[Area("AdminPanel")]
[Route("[area]/[controller]/[action]")]
[ApiExplorerSettings(IgnoreApi = true)]
[Authorized]
public class ResourcesController : AuthenticatedController
{
    private readonly IMediator _mediator;

    public ResourcesController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// RedirectToAction stays in the current area and controller, so /AdminPanel/Resources/Index
    /// lands on /AdminPanel/Resources/Eula.
    /// </summary>
    [HttpGet]
    public IActionResult Index() => RedirectToAction(nameof(Eula));
    
    [HttpGet]
    public IActionResult TermsOfService() => View();

    [HttpGet]
    public IActionResult Eula() => View();

    [HttpGet]
    public IActionResult Contact() => View();
   
}
