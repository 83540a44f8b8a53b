/*
 * Search pane options keyed by property name. Each option holds a label, a string value and its
 * counts, and SearchPaneBuilder fills them.
 */
namespace LicenseActivationManager.Web.Library.DataTables.Response;

public class DataTablesSearchPane
{
    public Dictionary<string, IEnumerable<DataTablesSearchPaneOption>> Options { get; set; } = null!;
}

public class DataTablesSearchPaneOption
{
    public string Label { get; set; } = null!;
    public int Total { get; set; }
    public string Value { get; set; } = null!;
    public int Count { get; set; }
}
