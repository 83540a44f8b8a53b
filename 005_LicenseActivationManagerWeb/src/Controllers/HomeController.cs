using LicenseActivationManager.Application.PublicPages.Queries.LoadAboutUsPage;
using LicenseActivationManager.Application.PublicPages.Queries.LoadContactUsPage;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Controllers;

/// <summary>
/// The public site: licence activation by key, and the about and contact pages while the settings
/// show them.
/// </summary>
[ApiExplorerSettings(IgnoreApi = true)]
public class HomeController(IMediator mediator) : Controller
{
    [HttpGet]
    public IActionResult Index() => View();

    [HttpGet]
    public async Task<IActionResult> AboutUs()
    {
        var page = await mediator.Send(new LoadAboutUsPageQuery());
        return page.Show ? View("Page", page.Html) : NotFound();
    }

    [HttpGet]
    public async Task<IActionResult> ContactUs()
    {
        var page = await mediator.Send(new LoadContactUsPageQuery());
        return page.Show ? View("Page", page.Html) : NotFound();
    }
}
