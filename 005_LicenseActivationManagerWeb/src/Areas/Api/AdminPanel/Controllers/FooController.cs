/*
 * Exposes an anonymous JSON endpoint that echoes the posted name together with the API version
 * that answered. Both actions share the action name Test, and the apiVersion route segment picks
 * between them, so Api/AdminPanel/v1/Foo/Test reaches Test and Api/AdminPanel/v2/Foo/Test reaches
 * TestV2. Each action wraps its response model in a successful FluentResults result, and
 * ApiActionResult turns that into the HTTP response.
 */
using FluentResults;
using LicenseActivationManager.Web.Areas.Api.AdminPanel.Models.Temporary;
using LicenseActivationManager.Web.Library.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace LicenseActivationManager.Web.Areas.Api.AdminPanel.Controllers
{
    [ApiController]
    [AllowAnonymous]
    [Area("Api")]
    [Route("[area]/AdminPanel/v{version:apiVersion}/[controller]/[action]")]
    [ApiExplorerSettings(IgnoreApi = false, GroupName = "AdminPanel")]
    public class FooController : AuthenticatedController
    {
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(FooTestResponseModel), StatusCodes.Status200OK)]
        [ApiVersion("1.0")]
        public async Task<IActionResult> Test([FromBody] FooTestViewModel model)
        {
            var result = Result.Ok(new FooTestResponseModel()
            {
                Name = model.Name,
                ApiVersion = "1.0"
            });
            return ApiActionResult(result);
        }

        /// <summary>
        /// ActionName puts this method on the same route as Test, and the ApiVersion attribute is
        /// what separates the two.
        /// </summary>
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(FooTestResponseModel), StatusCodes.Status200OK)]
        [ApiVersion("2.0")]
        [ActionName(nameof(Test))]
        public async Task<IActionResult> TestV2([FromBody] FooTestViewModel model)
        {
            var result = Result.Ok(new FooTestResponseModel()
            {
                Name = model.Name,
                ApiVersion = "2.0"
            });
            return ApiActionResult(result);
        }
    }
}
