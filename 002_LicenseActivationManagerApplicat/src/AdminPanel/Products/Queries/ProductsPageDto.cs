/*
 * A product page extended with optional groups keyed by the active flag.
 */
using LicenseActivationManager.Application.Common.Filtering;

namespace LicenseActivationManager.Application.AdminPanel.Products.Queries
{
    public class ProductsPageDto : PageDto<ProductDto>
    {
        public IEnumerable<GroupDto<bool>>? Actives { get; set; }
    }
}
