/*
 * A parameterless query that asks for all active products as DTOs.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadAllProducts;

public record LoadAllProductsQuery : BaseQuery<IEnumerable<LicenseProductDto>>;
