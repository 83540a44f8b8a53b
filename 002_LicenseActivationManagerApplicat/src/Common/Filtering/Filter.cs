/*
 * Bundles one page request with ordering and search criteria into a single query description whose
 * parts can't be reassigned after construction; null is rejected for all three, but empty ordering
 * or search sequences are allowed.
 */
namespace LicenseActivationManager.Application.Common.Filtering;

public class Filter
{
    public PageFilter Pagination { get; private set; }
    public IEnumerable<OrderFilter> Ordering { get; private set; }
    public IEnumerable<SearchFilter> Searching { get; private set; }

    public Filter(PageFilter page, IEnumerable<OrderFilter> ordering, IEnumerable<SearchFilter> searching)
    {
        ArgumentNullException.ThrowIfNull(page, nameof(page));
        ArgumentNullException.ThrowIfNull(ordering, nameof(ordering));
        ArgumentNullException.ThrowIfNull(searching, nameof(searching));
        Pagination = page;
        Ordering = ordering;
        Searching = searching;
    }
}
