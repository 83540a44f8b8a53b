/*
 * Serves the admin panel's product screens: a DataTables grid endpoint, plus paired GET/POST
 * actions to create, update and delete products and the features and limitations attached to them.
 * Each action turns its input into a MediatR query or command and sends it through the injected
 * mediator, and no other state is shared between actions. A GET action loads the product, returns
 * 404 when the product or the requested feature or limitation code is missing, and otherwise
 * returns a prefilled view model as JSON for a client-side form. The matching POST forwards the
 * submitted fields and wraps the outcome with the inherited JsonActionResult helper.
 */
using LicenseActivationManager.Application.AdminPanel.Products;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProduct;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductFeature;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductLimitation;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProduct;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductFeature;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductLimitation;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProduct;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductFeature;
using LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductLimitation;
using LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductById;
using LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductsByFilter;
using LicenseActivationManager.Web.Areas.AdminPanel.Models.Product;
using LicenseActivationManager.Web.Library;
using LicenseActivationManager.Web.Library.Controllers;
using LicenseActivationManager.Web.Library.DataTables;
using LicenseActivationManager.Web.Library.DataTables.Request;
using LicenseActivationManager.Web.Library.DataTables.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Controllers;

[Area("AdminPanel")]
[Route("[area]/[controller]/[action]")]
[ApiExplorerSettings(IgnoreApi = true)]
[Authorized]
public class ProductController : AuthenticatedController
{
    /// <summary>
    /// Only dependency; every read and write in this controller goes through it.
    /// </summary>
    private readonly IMediator _mediator;

    public ProductController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Renders only the page shell; the grid rows are fetched separately through Load.
    /// </summary>
    [HttpGet]
    public IActionResult Index() => View();

    /// <summary>
    /// Answers a DataTables server-side request by running the filtered product query and returning
    /// one page of rows together with the search-pane options.
    /// </summary>
    [HttpPost]
    public async Task<JsonResult> Load(DataTablesRequest model)
    {
        // The Active search-pane selection is read as a bool and passed alongside the generic
        // filtering/paging settings taken from the same request.
        var query = new LoadProductsByFilterQuery(model.TryGetFromSearchPanes<bool>(nameof(ProductDto.Active)), model.GetFiltering());
        var page = await _mediator.Send(query); ;
        // Draw is echoed back as DataTables requires, so the client can match this response to its
        // request; page.Actives supplies the choices shown in the Active pane.
        var dataTable = page.ToDataTablesResponse(model.Draw)
          .AddSearchPanes(new SearchPaneBuilder().Append(nameof(ProductDto.Active), page.Actives)
          .Build());
        return Json(dataTable);
    }
     
    /// <summary>
    /// Needs no lookup, so it just returns a blank view model as JSON to seed the create form.
    /// </summary>
    [HttpGet]
    public IActionResult Create()
    {
        var vm = new ProductCreateViewModel();
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> Create([FromForm] ProductCreateViewModel model)
    {
        // Only Name and Description are forwarded, so any other posted fields have no effect on
        // creation.
        var result = await _mediator.Send(new CreateProductCommand(model.Name, model.Description));
        return JsonActionResult(result);
    }

    [HttpGet]
    public async Task<IActionResult> Update(Guid id)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(id));
        if (product == null) return NotFound();
        // Both keys are copied into the form model, but the POST Update forwards only Id, Name,
        // Description and Active, so this flow cannot change the keys.
        var vm = new ProductUpdateViewModel
        {
            Id = product.Id,
            Name = product.Name,
            Description = product.Description,
            PrivateKey = product.PrivateKey,
            PublicKey = product.PublicKey,
            Active = product.Active
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> Update([FromForm] ProductUpdateViewModel model)
    {
        var result = await _mediator.Send(new UpdateProductCommand(model.Id, model.Name, model.Description,model.Active));
        return JsonActionResult(result);
    }


    [HttpGet]
    public async Task<IActionResult> Delete(Guid id)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(id));
        if (product == null) return NotFound();
        // LicensesCount travels with Id and Name so the delete form can show it before the delete
        // is confirmed.
        var vm = new ProductDeleteViewModel
        {
            Id = product.Id,
            Name = product.Name,
            LicensesCount = product.LicensesCount,
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> Delete([FromForm] ProductDeleteViewModel model)
    {
        // Only Id is forwarded; the other fields of the delete model are ignored on submit.
        var result = await _mediator.Send(new DeleteProductCommand(model.Id));
        return JsonActionResult(result);
    }




    //Feature
    [HttpGet]
    public async Task<IActionResult> CreateFeature(Guid productId)
    {
        // Loads the parent product so the form can show its name and so an unknown productId gets
        // 404 instead of an empty form.
        var product = await _mediator.Send(new LoadProductByIdQuery(productId));
        if (product == null) return NotFound();
        var vm = new ProductFeatureCreateViewModel
        {
            ProductId = product.Id,
            ProductName = product.Name,
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> CreateFeature([FromForm] ProductFeatureCreateViewModel model)
    {
        var result = await _mediator.Send(new CreateProductFeatureCommand(model.ProductId, model.Code,model.Description));
        return JsonActionResult(result);
    }

    [HttpGet]
    public async Task<IActionResult> UpdateFeature(Guid productId, string code)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(productId));
        if (product == null) return NotFound();
        // The code is matched with string ==, which is exact and case-sensitive, so "Export" does
        // not find a feature stored as "export"; if codes repeated, the first match would win.
        var feature = product.Features.FirstOrDefault(x => x.Code == code);
        if (feature == null) return NotFound();   

        var vm = new ProductFeatureUpdateViewModel
        {
            ProductId = product.Id,
            ProductName = product.Name,
            Code = feature.Code,
            Description = feature.Description
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> UpdateFeature([FromForm] ProductFeatureUpdateViewModel model)
    {
        // Product id plus code identify the feature and only Description carries a new value, so
        // the code itself cannot be renamed through this action.
        var result = await _mediator.Send(new UpdateProductFeatureCommand(model.ProductId, model.Code, model.Description));
        return JsonActionResult(result);
    }




    [HttpGet]
    public async Task<IActionResult> DeleteFeature(Guid productId, string code)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(productId));
        if (product == null) return NotFound();
        var feature = product.Features.FirstOrDefault(x => x.Code == code);
        if (feature == null) return NotFound();

        var vm = new ProductFeatureDeleteViewModel
        {
            ProductId = product.Id,
            ProductName = product.Name,
            Code = feature.Code,
            Description = feature.Description
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> DeleteFeature([FromForm] ProductFeatureDeleteViewModel model)
    {
        // Removal is keyed the same way, by product id and code; Description is used only for
        // display on the confirm form.
        var result = await _mediator.Send(new DeleteProductFeatureCommand(model.ProductId, model.Code));
        return JsonActionResult(result);
    }



    //Limitation
    [HttpGet]
    public async Task<IActionResult> CreateLimitation(Guid productId)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(productId));
        if (product == null) return NotFound();
        var vm = new ProductLimitationCreateViewModel
        {
            ProductId = product.Id,
            ProductName = product.Name,
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> CreateLimitation([FromForm] ProductLimitationCreateViewModel model)
    {
        // MinValue and MaxValue are passed through as submitted; this action checks neither their
        // range nor their order.
        var result = await _mediator.Send(new CreateProductLimitationCommand(model.ProductId, model.Code, model.Description, model.MinValue,model.MaxValue));
        return JsonActionResult(result);
    }


    [HttpGet]
    public async Task<IActionResult> UpdateLimitation(Guid productId, string code)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(productId));
        if (product == null) return NotFound();
        // Same exact, case-sensitive code lookup as for features, applied to the product's
        // Limitations.
        var item = product.Limitations.FirstOrDefault(x => x.Code == code);
        if (item == null) return NotFound();

        var vm = new ProductLimitationUpdateViewModel
        {
            ProductId = product.Id,
            ProductName = product.Name,
            Code = item.Code,
            Description = item.Description,
            MinValue = item.MinValue,
            MaxValue = item.MaxValue  
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> UpdateLimitation([FromForm] ProductLimitationUpdateViewModel model)
    {
        // Product id plus code select the limitation, while Description, MinValue and MaxValue
        // replace its current values.
        var result = await _mediator.Send(new UpdateProductLimitationCommand(model.ProductId, model.Code, model.Description, model.MinValue, model.MaxValue));
        return JsonActionResult(result);
    }


    [HttpGet]
    public async Task<IActionResult> DeleteLimitation(Guid productId, string code)
    {
        var product = await _mediator.Send(new LoadProductByIdQuery(productId));
        if (product == null) return NotFound();
        var item = product.Limitations.FirstOrDefault(x => x.Code == code);
        if (item == null) return NotFound();

        // The bounds are carried into the delete model for display only; the POST sends just
        // product id and code.
        var vm = new ProductLimitationDeleteViewModel
        {
            ProductId = product.Id,
            ProductName = product.Name,
            Code = item.Code,
            Description = item.Description,
            MinValue = item.MinValue,
            MaxValue = item.MaxValue
        };
        return Json(vm);
    }

    [HttpPost]
    public async Task<IActionResult> DeleteLimitation([FromForm] ProductLimitationDeleteViewModel model)
    {
        var result = await _mediator.Send(new DeleteProductLimitationCommand(model.ProductId, model.Code));
        return JsonActionResult(result);
    }

}
