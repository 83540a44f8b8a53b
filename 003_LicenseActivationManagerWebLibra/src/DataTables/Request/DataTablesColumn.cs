/*
 * One column of a DataTables request. Data is the key used to name order and search filters.
 */
namespace LicenseActivationManager.Web.Library.DataTables.Request;

public class DataTablesColumn
{
    public string Data { get; set; } = null!;
    public string? Name { get; set; }
    public bool Searchable { get; set; }
    public bool Orderable { get; set; }
    public DataTablesSearch Search { get; set; } = null!;
}
