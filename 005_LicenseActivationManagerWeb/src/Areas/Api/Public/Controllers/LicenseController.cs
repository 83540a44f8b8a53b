using LicenseActivationManager.Application.PublicPages.Commands.ActivateLicense;
using LicenseActivationManager.Web.Areas.Api.Public.Models.License;
using LicenseActivationManager.Web.Library.Api;
using LicenseActivationManager.Web.Library.Controllers;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Areas.Api.Public.Controllers
{
    /// <summary>
    /// Licence activation for client applications and the public site.
    /// </summary>
    [ApiController]
    [AllowAnonymous]
    [Area("Api")]
    [Route("[area]/Public/v{version:apiVersion}/[controller]/[action]")]
    [ApiExplorerSettings(IgnoreApi = false, GroupName = "Public")]
    public class LicenseController(IMediator mediator) : BaseController
    {
        /// <summary>
        /// Activates the licence with the key from the caller's address and answers its client
        /// licence token.
        /// </summary>
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ClientLicenseTokenDto), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(ApiBadRequestResponse), StatusCodes.Status400BadRequest)]
        [ApiVersion("1.0")]
        public async Task<IActionResult> ActivateLicense([FromBody] ActivateLicenseViewModel model)
        {
            var result = await mediator.Send(new ActivateLicenseCommand(model.ActivationKey!, RequestIpAddress));
            return ApiActionResult(result);
        }
    }
}
