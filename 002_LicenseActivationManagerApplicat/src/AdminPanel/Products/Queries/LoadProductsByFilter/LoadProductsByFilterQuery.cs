/*
 * Asks for a page of products, narrowed by a general filter and an optional set of active-flag
 * values.
 */
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Filtering;

namespace LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductsByFilter
{
    public record LoadProductsByFilterQuery(IEnumerable<bool>? Actives, Filter Filter) : BaseQuery<ProductsPageDto>;
}
