/*
 * Reply body for a DataTables server-side request, with optional search pane options.
 */
namespace LicenseActivationManager.Web.Library.DataTables.Response;

public class DataTablesResponse<TModel> where TModel : class
{
    public int Draw { get; set; }
    public long RecordsTotal { get; set; }
    public long RecordsFiltered { get; set; }
    public IEnumerable<TModel> Data { get; set; } = null!;
    public DataTablesSearchPane? SearchPanes { get; set; }

    /// <summary>
    /// Returns the same instance, so panes can be chained after ToDataTablesResponse.
    /// </summary>
    public DataTablesResponse<TModel> AddSearchPanes(DataTablesSearchPane searchPanes)
    {
        SearchPanes = searchPanes;
        return this;
    }
}
