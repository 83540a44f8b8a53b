/*
 * Query record carrying one product's Guid Id, with LoadedProductDto as its result type.
 */
namespace LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductById;

public record LoadProductByIdQuery(Guid Id) : BaseQuery<LoadedProductDto>;
