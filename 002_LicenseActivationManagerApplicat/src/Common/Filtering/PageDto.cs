/*
 * Page of result items with a filtered count and a total count.
 */
namespace LicenseActivationManager.Application.Common.Filtering;

public class PageDto<T>
{
    public IEnumerable<T> Items { get; set; } = default!;
    public int FilteredItemsCount { get; set; }
    public int TotalItemsCount { get; set; }
}
