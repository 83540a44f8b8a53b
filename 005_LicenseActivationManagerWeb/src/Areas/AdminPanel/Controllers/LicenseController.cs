/*
 * Backs the admin panel's license screens with JSON endpoints that turn each request into a
 * MediatR query or command and return its result. GET actions return data for a dialog, such as a
 * license's current values or a blank create form with a new activation key; the matching POST
 * actions read the submitted form and send a command. The controller keeps no state besides the
 * injected mediator and does no license logic itself, so every rule lives in the handlers. A
 * license id that loads nothing gives 404, and command results go through the base controller's
 * JsonActionResult.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.ActivateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.CreateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.DeactivateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.DeleteLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.RevokeLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Commands.UpdateLicense;
using LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadAllCustomersKeyValue;
using LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadAllProducts;
using LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadClientLicenseToken;
using LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadLicenseById;
using LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadLicensesByFilter;
using LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadNewActivationKey;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Domain.Enums;
using LicenseActivationManager.Web.Areas.AdminPanel.Models.License;
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using LicenseActivationManager.Web.Library.DataTables;
using LicenseActivationManager.Web.Library.DataTables.Request;
using LicenseActivationManager.Web.Library.DataTables.Response;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers
{
    /// <summary>
    /// Actions are reached at AdminPanel/License/{ActionName}, so each GET/POST pair such as Update
    /// shares one URL and is told apart only by the HTTP verb; IgnoreApi keeps these endpoints out
    /// of generated API descriptions.
    /// </summary>
    [Area("AdminPanel")]
    [Route("[area]/[controller]/[action]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorized]
    public class LicenseController : AuthenticatedController
    {
        /// <summary>
        /// Every action dispatches through this mediator, so each query and command type used below
        /// needs a registered handler or the call fails at runtime.
        /// </summary>
        private readonly IMediator _mediator;

        public LicenseController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public IActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Serves the license grid's server-side DataTables requests, combining search-pane
        /// selections with the grid's own filtering into a single query.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> Load(DataTablesRequest model)
        {
            // The pane keys "Status" and "Type" must match the names passed to
            // SearchPaneBuilder.Append below, or a selection made in a pane would not be found on
            // the next request.
            var query = new LoadLicensesByFilterQuery(
                model.TryGetFromSearchPanes<ELicenseStatus>("Status"),
                model.TryGetFromSearchPanes<ELicenseType>("Type"),
                model.GetFiltering()
            );
            var page = await _mediator.Send(query);
            // The request's Draw counter is echoed back so the DataTables client can match this
            // response to its request; page.Statuses and page.Types come from the same query and
            // become the pane options.
            var dataTable = page.ToDataTablesResponse(model.Draw)
                .AddSearchPanes(new SearchPaneBuilder()
                                    .Append<ELicenseStatus>("Status", page.Statuses)
                                    .Append<ELicenseType>("Type", page.Types)
                                    .Build()
                );

            return Json(dataTable);
        }

        [HttpGet]
        public async Task<IActionResult> LoadProducts()
        {
            var query = new LoadAllProductsQuery();
            var result = await _mediator.Send(query);

            return Json(result);
        }

        [HttpGet]
        public async Task<IActionResult> LoadCustomers()
        {
            var query = new LoadAllCustomersKeyValueQuery();
            var result = await _mediator.Send(query);

            return Json(result);
        }

        /// <summary>
        /// Generates a key without saving anything, so the form can offer a fresh key on demand.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> LoadNewActivationKey()
        {
            var query = new LoadNewActivationKeyQuery();
            var result = await _mediator.Send(query);

            // The key is wrapped in an object with a single ActivationKey property instead of
            // being returned as a bare JSON value.
            return Json(new
            {
                ActivationKey = result
            });
        }

        /// <summary>
        /// Returns an unsaved, empty create model with only ActivationKey filled in; nothing is
        /// stored until the POST overload runs.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Create()
        {
            var newLicense = new LicenseCreateViewModel();
            newLicense.ActivationKey = await _mediator.Send(new LoadNewActivationKeyQuery());
            return Json(newLicense);
        }

        [HttpPost]
        public async Task<IActionResult> Create([FromForm] LicenseCreateViewModel model)
        {
            // Limitations are copied into a list of KeyValuePair<string, int>, keeping their
            // order, while Features pass through unchanged.
            var command = new CreateLicenseCommand
            (
                model.ProductId,
                model.CustomerId,
                model.ActivationKey,
                model.ExpirationDateTime,
                model.Note,
                model.Features,
                model.Limitations.Select(x => new KeyValuePair<string, int>(x.Key, x.Value)).ToList()
            );
            var result = await _mediator.Send(command);

            return JsonActionResult(result);
        }

        /// <summary>
        /// Loads one license and flattens it into the edit model; a null result from the query
        /// becomes 404.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Update(Guid id)
        {
            var query = new LoadLicenseByIdQuery(id);
            var license = await _mediator.Send(query);
            if (license is null)
            {
                return NotFound();
            }

            // Features shrink to their codes and limitations become a code-to-value dictionary, so
            // [(MaxUsers, 5), (MaxSites, 2)] becomes {MaxUsers: 5, MaxSites: 2}; two limitations
            // with the same code would make ToDictionary throw.
            var licenseUpdateModel = new LicenseUpdateViewModel
            {
                Id = license.Id,
                Product = license.Product,
                Customer = license.Customer,
                ActivationKey = license.ActivationKey,
                ExpirationDateTime = license.ExpirationDateTime,
                Note = license.Note,
                Features = license.Features.Select(f => f.Code).ToList(),
                Limitations = license.Limitations.ToDictionary(l => l.Code, l => l.Value)
            };

            return Json(licenseUpdateModel);
        }

        [HttpPost]
        public async Task<IActionResult> Update([FromForm] LicenseUpdateViewModel model)
        {
            // Product and customer are not part of the command, so this action cannot move a
            // license to another product or customer even though the GET returned them.
            var command = new UpdateLicenseCommand
            (
                model.Id,
                model.ActivationKey,
                model.ExpirationDateTime,
                model.Note,
                model.Features,
                model.Limitations.Select(x => new KeyValuePair<string, int>(x.Key, x.Value)).ToList()
            );
            var result = await _mediator.Send(command);

            return JsonActionResult(result);
        }

        /// <summary>
        /// Gives the activation dialog the same snapshot the edit dialog uses, for the user to
        /// check before confirming.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Activate(Guid id)
        {
            var query = new LoadLicenseByIdQuery(id);
            var license = await _mediator.Send(query);
            if (license is null)
            {
                return NotFound();
            }

            var licenseActivateModel = new LicenseActivateViewModel
            {
                Id = license.Id,
                Product = license.Product,
                Customer = license.Customer,
                ActivationKey = license.ActivationKey,
                ExpirationDateTime = license.ExpirationDateTime,
                Note = license.Note,
                Features = license.Features.Select(f => f.Code).ToList(),
                Limitations = license.Limitations.ToDictionary(l => l.Code, l => l.Value)
            };

            return Json(licenseActivateModel);
        }

        [HttpPost]
        public async Task<IActionResult> Activate([FromForm] LicenseActivateViewModel model)
        {
            // Only Id and Note are sent; the other fields of the posted model are ignored, so
            // changing them in the form has no effect.
            var command = new ActivateLicenseCommand
            (
                model.Id,
                model.Note
            );
            var result = await _mediator.Send(command);

            return JsonActionResult(result);
        }

        /// <summary>
        /// Same snapshot as Activate, loaded for the deactivation dialog.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Deactivate(Guid id)
        {
            var query = new LoadLicenseByIdQuery(id);
            var license = await _mediator.Send(query);
            if (license is null)
            {
                return NotFound();
            }

            var licenseDeactivateModel = new LicenseDeactivateViewModel
            {
                Id = license.Id,
                Product = license.Product,
                Customer = license.Customer,
                ActivationKey = license.ActivationKey,
                ExpirationDateTime = license.ExpirationDateTime,
                Note = license.Note,
                Features = license.Features.Select(f => f.Code).ToList(),
                Limitations = license.Limitations.ToDictionary(l => l.Code, l => l.Value)
            };

            return Json(licenseDeactivateModel);
        }

        [HttpPost]
        public async Task<IActionResult> Deactivate([FromForm] LicenseDeactivateViewModel model)
        {
            // As with activation, the command takes only the id and the note.
            var command = new DeactivateLicenseCommand
            (
                model.Id,
                model.Note
            );
            var result = await _mediator.Send(command);

            return JsonActionResult(result);
        }

        /// <summary>
        /// Same snapshot again, loaded for the revoke dialog.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Revoke(Guid id)
        {
            var query = new LoadLicenseByIdQuery(id);
            var license = await _mediator.Send(query);
            if (license is null)
            {
                return NotFound();
            }

            var licenseRevokeModel = new LicenseRevokeViewModel
            {
                Id = license.Id,
                Product = license.Product,
                Customer = license.Customer,
                ActivationKey = license.ActivationKey,
                ExpirationDateTime = license.ExpirationDateTime,
                Note = license.Note,
                Features = license.Features.Select(f => f.Code).ToList(),
                Limitations = license.Limitations.ToDictionary(l => l.Code, l => l.Value)
            };

            return Json(licenseRevokeModel);
        }

        [HttpPost]
        public async Task<IActionResult> Revoke([FromForm] LicenseRevokeViewModel model)
        {
            // Only the id and note reach the command; how revoking differs from deactivating is
            // decided by its handler.
            var command = new RevokeLicenseCommand
            (
                model.Id,
                model.Note
            );
            var result = await _mediator.Send(command);

            return JsonActionResult(result);
        }

        /// <summary>
        /// Returns only the fields needed to confirm a deletion: the id, the product and customer
        /// names and the activation key.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Delete(Guid id)
        {
            var query = new LoadLicenseByIdQuery(id);
            var license = await _mediator.Send(query);
            if (license is null)
            {
                return NotFound();
            }

            LicenseDeleteViewModel licenseDeleteViewModel = new LicenseDeleteViewModel
            {
                Id = license.Id,
                ProductName = license.Product.Name,
                CustomerName = license.Customer.Name,
                ActivationKey = license.ActivationKey
            };

            return Json(licenseDeleteViewModel);
        }

        [HttpPost]
        public async Task<IActionResult> Delete([FromForm] LicenseDeleteViewModel model)
        {
            // Only the id is taken from the posted model.
            var command = new DeleteLicenseCommand(model.Id);
            var result = await _mediator.Send(command);

            return JsonActionResult(result);
        }


        /// <summary>
        /// Returns the token a client application would receive for this license, or 404 when the
        /// query produces no token for the id.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> LoadClientLicenseToken(Guid id)
        {
            var query = new LoadClientLicenseTokenQuery(id);
            ClientLicenseToken? licenseToken = await _mediator.Send(query);
            if (licenseToken is null)
            {
                return NotFound();
            }

            return Json(licenseToken);
        }
    }
}
