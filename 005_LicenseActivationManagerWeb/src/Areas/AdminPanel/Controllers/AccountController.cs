/*
 * Serves the admin panel's account management endpoints as JSON for a client-side page: a page
 * shell, a DataTables loader, and a GET/POST pair each for create, update, password change and
 * delete. The Update, UpdatePassword and Delete GET actions load the account by id through the
 * mediator, answer 404 when it is not found, and otherwise return a view model. Each POST action
 * copies the posted form into a command, sends it through the mediator and converts the result
 * with JsonActionResult. The injected mediator is the controller's only state, and the Authorized
 * attribute guards every action.
 */
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccountPassword;
using LicenseActivationManager.Application.AdminPanel.Accounts.Queries.LoadAccountById;
using LicenseActivationManager.Application.AdminPanel.Accounts.Queries.LoadAccountsByFilter;
using LicenseActivationManager.Web.Areas.AdminPanel.Models.Account;
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using LicenseActivationManager.Web.Library.DataTables;
using LicenseActivationManager.Web.Library.DataTables.Request;
using LicenseActivationManager.Web.Library.DataTables.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers
{
    [Area(nameof(AdminPanel))]
    [Route("[area]/[controller]/[action]")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorized]
    public class AccountController : AuthenticatedController
    {
        private readonly IMediator _mediator;

        public AccountController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public IActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<JsonResult> Load(DataTablesRequest model)
        {
            // Builds the query from two parts of the DataTables request: the boolean selection
            // made in the "Active" search pane, and the general filtering settings.
            var query = new LoadAccountsByFilterQuery(model.TryGetFromSearchPanes<bool>("Active"), model.GetFiltering());
            var pageDto = await _mediator.Send(query);
            // Echoes model.Draw back so that DataTables can match this response to its request.
            // The pane options are built from pageDto.Actives under the same "Active" key that was
            // read when building the query.
            var dataTablesRequest = pageDto
                .ToDataTablesResponse(model.Draw)
                .AddSearchPanes(new SearchPaneBuilder()
                        .Append("Active", pageDto.Actives)
                        .Build()
                    );
            return Json(dataTablesRequest);
        }

        [HttpGet]
        public IActionResult Create()
        {
            // Returns an empty model so the client gets the blank form fields without a round trip
            // for data.
            var viewModel = new AccountCreateViewModel();
            return Json(viewModel);
        }

        [HttpPost]
        public async Task<IActionResult> Create([FromForm] AccountCreateViewModel model)
        {
            // Both password fields are forwarded unchanged; any check that they match happens in
            // the command handling, not here.
            var command = new CreateAccountCommand(
                model.DisplayName,
                model.Username,
                model.Password,
                model.RepeatPassword
            );
            var result = await _mediator.Send(command);
            return JsonActionResult(result);
        }

        [HttpGet]
        public async Task<IActionResult> Update(Guid id)
        {
            var accountDto = await _mediator.Send(new LoadAccountByIdQuery(id));
            // A null result means no account has this id, so a 404 is returned instead of an empty
            // form.
            if (accountDto == null)
            {
                return NotFound();
            }
            // Copies the four editable fields from the loaded account so the edit form opens with
            // the current values.
            var viewModel = new AccountUpdateViewModel()
            {
                Id = accountDto.Id,
                DisplayName = accountDto.DisplayName,
                Username = accountDto.Username,
                Active = accountDto.Active
            };
            return Json(viewModel);
        }

        [HttpPost]
        public async Task<IActionResult> Update([FromForm] AccountUpdateViewModel model)
        {
            var command = new UpdateAccountCommand(
                model.Id,
                model.DisplayName,
                model.Username,
                model.Active
            );
            var result = await _mediator.Send(command);
            return JsonActionResult(result);
        }

        [HttpGet]
        public async Task<IActionResult> UpdatePassword(Guid id)
        {
            var accountDto = await _mediator.Send(new LoadAccountByIdQuery(id));
            if (accountDto == null)
            {
                return NotFound();
            }
            // Only Id is filled in; the password fields stay null, so no existing password data is
            // sent to the client.
            var viewModel = new AccountUpdatePasswordViewModel()
            {
                Id = accountDto.Id,
            };
            return Json(viewModel);
        }

        [HttpPost]
        public async Task<IActionResult> UpdatePassword([FromForm] AccountUpdatePasswordViewModel model)
        {
            var command = new UpdateAccountPasswordCommand(
                model.Id,
                model.Password,
                model.RepeatPassword
            );
            var result = await _mediator.Send(command);
            return JsonActionResult(result);
        }

        [HttpGet]
        public async Task<IActionResult> Delete(Guid id)
        {
            var accountDto = await _mediator.Send(new LoadAccountByIdQuery(id));
            if (accountDto == null)
            {
                return NotFound();
            }
            // Username is included so the confirmation can name the account; only Id is used when
            // the delete is posted.
            var viewModel = new AccountDeleteViewModel()
            {
                Id = accountDto.Id,
                Username = accountDto.Username
            };
            return Json(viewModel);
        }

        [HttpPost]
        public async Task<IActionResult> Delete([FromForm] AccountDeleteViewModel model)
        {
            // The command is written with its full namespace because DeleteAccount is not among
            // the imported namespaces.
            var command = new LicenseActivationManager.Application.AdminPanel.Accounts.Commands.DeleteAccount.DeleteAccountCommand(
                model.Id
            );
            var result = await _mediator.Send(command);
            return JsonActionResult(result);
        }
    }
}
