/*
 * Search text for a column; GetSearching reads only Value.
 */
namespace LicenseActivationManager.Web.Library.DataTables.Request;

public class DataTablesSearch
{
    public string Value { get; set; } = null!;
    public string Regex { get; set; } = null!;
}
