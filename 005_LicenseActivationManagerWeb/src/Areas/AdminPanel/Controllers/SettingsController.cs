/*
 * Serves the admin panel's settings screens. Each GET action either loads the current values with
 * a MediatR query and copies them into a view model for its form, or returns a bare view. Each
 * POST action builds a command from the bound form fields, sends it through the mediator and
 * passes the result to JsonActionResult. The mediator is the controller's only state, so the
 * actions are independent and can be called in any order. The license part has a bare page, a JSON
 * endpoint with the current license, a key-based activation form and a manual token form.
 */
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.LicenseActivation;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.ManualLicenseActivation;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateAboutUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateContactUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateGeneralSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadAboutUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadContactUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadGeneralSettingsQuery;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadLicenseSettings;
using LicenseActivationManager.Application.Licensing.Queries.LoadApplicationLicense;
using LicenseActivationManager.Web.Areas.AdminPanel.Models.Settings;
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers
{
    /// <summary>
    /// The route template maps each action to a URL such as /AdminPanel/Settings/UpdateGeneral, and
    /// IgnoreApi keeps these actions out of API explorer metadata.
    /// </summary>
    [Area("AdminPanel")]
    [Route("[area]/[controller]/[action]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorized]
    public class SettingsController(IMediator mediator) : AuthenticatedController
    {
        /// <summary>
        /// Keeps the primary-constructor parameter in a named field that every action sends its
        /// queries and commands through.
        /// </summary>
        private readonly IMediator _mediator = mediator;

        /// <summary>
        /// Requests to Index are redirected to the general settings form.
        /// </summary>
        [HttpGet]
        public IActionResult Index()
           => RedirectToAction(nameof(UpdateGeneral));

        #region General Settings
        [HttpGet]
        public async Task<IActionResult> UpdateGeneral()
        {
            var dto = await _mediator.Send(new LoadGeneralSettingsQuery());

            // Only the three password-related values are copied, so the view receives this view
            // model rather than the query result.
            var model = new GeneralSettingsUpdateViewModel
            {
                MaxWrongPasswordCount = dto.MaxWrongPasswordCount,
                MinPasswordLength = dto.MinPasswordLength,
                MaxPasswordLength = dto.MaxPasswordLength
            };

            return View(model);
        }

        [HttpPost]
        public async Task<IActionResult> UpdateGeneral([FromForm] GeneralSettingsUpdateViewModel model)
        {
            // The form values are passed by position in the command's constructor order, so a
            // change to that order would swap the minimum and maximum lengths without a compile
            // error.
            var result = await _mediator.Send(
                new UpdateGeneralSettingsCommand(
                    model.MaxWrongPasswordCount,
                    model.MinPasswordLength,
                    model.MaxPasswordLength
                )
            );

            return JsonActionResult(result);
        }
        #endregion

        #region About Us Page
        [HttpGet]
        public async Task<IActionResult> UpdateAboutUsPage()
        {
            var dto = await _mediator.Send(new LoadAboutUsPageSettingsQuery());

            // Show and Html are copied unchanged, so the form opens with the stored HTML and
            // visibility flag.
            var model = new AboutUsPageSettingsUpdateViewModel
            {
                Show = dto.Show,
                Html = dto.Html
            };

            return View(model);
        }

        [HttpPost]
        public async Task<IActionResult> UpdateAboutUsPage([FromForm] AboutUsPageSettingsUpdateViewModel model)
        {
            // The posted HTML goes to the command as bound by the form binder.
            var result = await _mediator.Send(
                new UpdateAboutUsPageSettingsCommand(
                    model.Show,
                    model.Html
                )
            );

            return JsonActionResult(result);
        }
        #endregion

        #region Contact Us Page
        [HttpGet]
        public async Task<IActionResult> UpdateContactUsPage()
        {
            var dto = await _mediator.Send(new LoadContactUsPageSettingsQuery());

            var model = new ContactUsPageSettingsUpdateViewModel
            {
                Show = dto.Show,
                Html = dto.Html
            };

            return View(model);
        }

        [HttpPost]
        public async Task<IActionResult> UpdateContactUsPage([FromForm] ContactUsPageSettingsUpdateViewModel model)
        {
            var result = await _mediator.Send(
                new UpdateContactUsPageSettingsCommand(
                    model.Show,
                    model.Html
                )
            );

            return JsonActionResult(result);
        }
        #endregion

        /// <summary>
        /// Returns the page without a model; the license details come from the separate
        /// LoadApplicationLicense action.
        /// </summary>
        [HttpGet]
        public IActionResult UpdateLicense()
           => View();

        [HttpGet]
        public async Task<IActionResult> LoadApplicationLicense()
        {
            // The query result is serialized with Json directly, not wrapped by JsonActionResult
            // like the POST actions.
            var model = await _mediator.Send(new LoadApplicationLicenseQuery());

            return Json(model);
        }

        [HttpGet]
        public IActionResult LicenseActivation()
        {
            // The initializer sets nothing, so ActivationKey keeps its default and the form opens
            // empty.
            var model = new LicenseActivationViewModel
            {
            };

            return View(model);
        }

        [HttpPost]
        public async Task<IActionResult> LicenseActivation([FromForm] LicenseActivationViewModel model)
        {
            // ActivationKey is the only field forwarded to the activation command.
            var result = await _mediator.Send(
                new LicenseActivationCommand(
                    model.ActivationKey
                )
            );

            return JsonActionResult(result);
        }

        [HttpGet]
        public async Task<IActionResult> LicenseManualActivation()
        {
            // Pre-fills ClientLicenseToken from the stored license settings; the POST below sends
            // the submitted token back in ManualLicenseActivationCommand.
            var dto = await _mediator.Send(new LoadLicenseSettingsQuery());
            var model = new LicenseManualActivationViewModel
            {
                ClientLicenseToken = dto.ClientLicenseToken
            };

            return View(model);
        }

        [HttpPost]
        public async Task<IActionResult> LicenseManualActivation([FromForm] LicenseManualActivationViewModel model)
        {
            var result = await _mediator.Send(
                new ManualLicenseActivationCommand(
                    model.ClientLicenseToken
                )
            );

            return JsonActionResult(result);
        }
    }
}
