/*
 * Gives the admin panel a landing route with no page of its own, sending authorised users on to
 * the License list.
 */
using LicenseActivationManager.Web.Library;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers;

[Area(nameof(AdminPanel))]
[Route("[area]/[controller]/[action]")]
[ApiExplorerSettings(IgnoreApi = true)]
[Authorized]
public class HomeController : Controller
{
    [HttpGet]
    public IActionResult Index()
    {
        return RedirectToAction("Index", "License");
    }
}
