/*
 * Serves the admin panel's customer screens by turning DataTables or form input into MediatR
 * queries and commands and returning the results as JSON. Each operation is a GET/POST pair. The
 * GET builds a view model for the client's form, loading the stored record by id where one is
 * needed. The POST sends the submitted values back as a command. Apart from the injected mediator,
 * no state is kept between requests.
 */
using System;
using System.Threading.Tasks;
using LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;
using LicenseActivationManager.Application.AdminPanel.Customers.Commands.DeleteCustomer;
using LicenseActivationManager.Application.AdminPanel.Customers.Commands.UpdateCustomer;
using LicenseActivationManager.Application.AdminPanel.Customers.Queries;
using LicenseActivationManager.Application.AdminPanel.Customers.Queries.LoadCustomerById;
using LicenseActivationManager.Application.AdminPanel.Customers.Queries.LoadCustomersByFilter;
using LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer;
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using LicenseActivationManager.Web.Library.DataTables;
using LicenseActivationManager.Web.Library.DataTables.Request;
using LicenseActivationManager.Web.Library.DataTables.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers;

[Area(nameof(AdminPanel))]
[Route("[area]/[controller]/[action]")]
[ApiExplorerSettings(IgnoreApi = true)]
[Authorized]
public class CustomerController : AuthenticatedController
{
    /// <summary>
    /// Every action forwards its work through this mediator rather than reaching data directly.
    /// </summary>
    private readonly IMediator _mediator;

    public CustomerController(IMediator mediator)
    {
        _mediator = mediator;
    }

    #region Load views

    [HttpGet]
    public IActionResult Index()
    {
        return View();
    }

    [HttpPost]
    public async Task<JsonResult> Load(DataTablesRequest model)
    {
        // The "Active" search pane choice and the table's general filtering go into one query, so
        // the pane narrows the same result set the table shows.
        var vm = await _mediator.Send(new LoadCustomersByFilterQuery(
            model.TryGetFromSearchPanes<bool>("Active"),
            model.GetFiltering()));

        // Draw is echoed back so the DataTables client can pair this response with its request,
        // and the query's Actives values fill the "Active" pane options.
        var response = vm.ToDataTablesResponse(model.Draw)
            .AddSearchPanes(new SearchPaneBuilder()
                .Append<bool>("Active", vm.Actives)
                .Build());
        return Json(response);
    }

    [HttpGet]
    public IActionResult Create()
    {
        // Returns an empty model as JSON so the client can build a blank create form from its
        // fields.
        var vm = new CustomerCreateViewModel();
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> Create([FromForm] CustomerCreateViewModel model)
    {
        var result = await _mediator.Send(new CreateCustomerCommand(
            model.Name, model.Email, model.Phone,
            model.AddressLinePrimary, model.AddressLineSecondary, model.StreetNumber,
            model.PostalCode, model.City, model.StateOrRegion, model.Country, model.Note));

        // The command result is shaped by the base controller's JsonActionResult, not here.
        return JsonActionResult(result);
    }
    #endregion

    #region Update views

    [HttpGet]
    public async Task<IActionResult> Update(Guid id)
    {
        var vm = await _mediator.Send(new LoadCustomerByIdQuery(id));
        // An unknown id yields 404 instead of an empty form.
        if (vm is null)
        {
            return NotFound();
        }

        // Copies every editable field plus Active, so the form starts from the stored values and
        // the POST below sends the same set back.
        return Json(new CustomerUpdateViewModel
        {
            Id = vm.Id,
            Name = vm.Name,
            Email = vm.Email,
            Phone = vm.Phone,
            AddressLinePrimary = vm.AddressLinePrimary,
            AddressLineSecondary = vm.AddressLineSecondary,
            StreetNumber = vm.StreetNumber,
            PostalCode = vm.PostalCode,
            City = vm.City,
            StateOrRegion = vm.StateOrRegion,
            Country = vm.Country,
            Note = vm.Note,
            Active = vm.Active
        });
    }

    [HttpPost]
    public async Task<IActionResult> Update([FromForm] CustomerUpdateViewModel model)
    {
        var result = await _mediator.Send(new UpdateCustomerCommand(
            model.Id, model.Name, model.Email, model.Phone,
            model.AddressLinePrimary, model.AddressLineSecondary, model.StreetNumber,
            model.PostalCode, model.City, model.StateOrRegion, model.Country, model.Note, model.Active));

        return JsonActionResult(result);
    }

    #endregion

    #region Delete views

    [HttpGet]
    public async Task<IActionResult> Delete(Guid id)
    {
        var vm = await _mediator.Send(new LoadCustomerByIdQuery(id));
        if (vm is null)
        {
            return NotFound();
        }

        // Only the id, name and licence count are sent, which is enough for a confirmation prompt.
        return Json(new CustomerDeleteViewModel
        {
            Id = vm.Id,
            Name = vm.Name,
            LicensesCount = vm.LicensesCount
        });
    }

    [HttpPost]
    public async Task<IActionResult> Delete([FromForm] CustomerDeleteViewModel model)
    {
        // Only Id from the posted form reaches the command, and Name and LicensesCount are
        // ignored.
        var result = await _mediator.Send(new DeleteCustomerCommand(model.Id));
        return JsonActionResult(result);
    }
    #endregion
}
