/*
 * Holds a one-based page number and a page size; the constructor throws ArgumentException when
 * either is below 1, so new PageFilter(0, 10) fails.
 */
namespace LicenseActivationManager.Application.Common.Filtering;

public class PageFilter
{
    public int Page { get; private set; }
    public int PageSize { get; private set; }

    public PageFilter(int page, int pageSize)
    {
        if (page < 1) throw new ArgumentException("Parameter value must be greater or equal to 1 !", nameof(page));
        if (pageSize < 1) throw new ArgumentException("Parameter value must be greater or equal to 1 !", nameof(pageSize));

        Page = page;
        PageSize = pageSize;
    }
}
