/*
 * Translates a DataTables server-side request into the application's Filter, made of pagination,
 * ordering and per-column search. It also maps a result page back into the DataTables reply.
 * Search pane selections are read separately, by property name, and converted to the type the
 * caller asks for.
 */
using LicenseActivationManager.Application.Common.Filtering;
using LicenseActivationManager.Library.Extensions;
using LicenseActivationManager.Web.Library.DataTables.Request;

namespace LicenseActivationManager.Web.Library.DataTables;

public static class DataTablesExtension
{
    /// <summary>
    /// Turns the row offset into a 1-based page number. For example, Start 20 with Length 10 gives
    /// page 3. Integer division rounds down, so Start 25 also gives page 3. A Length of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public static PageFilter GetPagination(this DataTablesRequest request) => new PageFilter(request.Start / request.Length + 1, request.Length);

    public static IEnumerable<OrderFilter> GetOrdering(this DataTablesRequest request)
    {
        if (request.Order == null)
        {
            return [];
        }

        var orders = new List<OrderFilter>();

        foreach (var order in request.Order)
        {
            // Each order entry points at a column by its index in Columns, so an index out of
            // range throws.
            var columnName = request.Columns[order.Column].Data;

            // Any direction other than "asc" counts as descending.
            orders.Add(new OrderFilter(columnName.UpperCaseFirstCharacters(), order.Dir == "asc"));
        }

        return orders;
    }

    public static IEnumerable<SearchFilter> GetSearching(this DataTablesRequest request)
    {
        // Only searchable columns with non-blank search text become filters. ToList builds the
        // list once, here.
        return request.Columns.Where(x => x.Searchable && !string.IsNullOrWhiteSpace(x.Search.Value)).Select(x => new SearchFilter(x.Data.UpperCaseFirstCharacters(), x.Search.Value)).ToList();
    }

    public static IEnumerable<T> TryGetFromSearchPanes<T>(this DataTablesRequest request, string propertyName)
    {
        // The key's casing matches the pane keys that SearchPaneBuilder writes with the same
        // helper.
        var key = propertyName.LowerCaseFirstCharacters();

        // No panes, no entry for this key, or an empty selection all give an empty sequence.
        if (request.SearchPanes == null || !request.SearchPanes.TryGetValue(key, out var values) || values.Length == 0)
        {
            return [];
        }

        IEnumerable<T> result;

        var type = typeof(T);

        if (type == typeof(int))
        {
            result = values.Select(x => Convert.ToInt32(x)).Cast<T>();
        }
        else if (type == typeof(int?))
        {
            result = values.Select(x => (int?)(x == null ? null : Convert.ToInt32(x))).Cast<T>();
        }
        else if (type == typeof(long))
        {
            result = values.Select(x => Convert.ToInt64(x)).Cast<T>();
        }
        else if (type == typeof(long?))
        {
            result = values.Select(x => (long?)(x == null ? null : Convert.ToInt64(x))).Cast<T>();
        }
        else if (type == typeof(string))
        {
            // An empty string becomes null again, matching SearchPaneBuilder, which writes a null
            // id as an empty string.
            result = values.Select(x => x == string.Empty ? null : x).AsEnumerable().Cast<T>();
        }
        else if (type == typeof(bool))
        {
            result = values.Select(x => Convert.ToBoolean(x)).Cast<T>();
        }
        else if (type.IsEnum)
        {
            // An int cannot be cast straight to a generic enum, so it is boxed to object and
            // unboxed to T. For example, "2" becomes the member whose value is 2.
            result = values.Select(x => (T)(object)Convert.ToInt32(x));
        }
        else
        {
            throw new NotImplementedException();
        }

        // The sequence is lazy, so a value that cannot be converted throws only when the caller
        // enumerates it.
        return result;
    }

    public static Filter GetFiltering(this DataTablesRequest request) => new Filter(request.GetPagination(), request.GetOrdering(), request.GetSearching());

    /// <summary>
    /// Draw is echoed so the client can match this reply to its request. RecordsTotal and
    /// RecordsFiltered come from the page's total and filtered counts.
    /// </summary>
    public static Response.DataTablesResponse<TModel> ToDataTablesResponse<TModel>(this PageDto<TModel> page, int draw) where TModel : class => new Response.DataTablesResponse<TModel>
    {
        Draw = draw,
        RecordsTotal = page.TotalItemsCount,
        RecordsFiltered = page.FilteredItemsCount,
        Data = page.Items
    };
}
