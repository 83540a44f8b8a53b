/*
 * Model-binding target for the parameters DataTables posts on a server-side request, including the
 * SearchPanes fields.
 */
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Library.DataTables.Request;

public class DataTablesRequest
{
    /// <summary>
    /// Returned unchanged in the reply as Draw.
    /// </summary>
    public int Draw { get; set; }
    /// <summary>
    /// Start is the offset of the first row, and Length is the page size; GetPagination turns them
    /// into a page number.
    /// </summary>
    public int Start { get; set; }
    public int Length { get; set; }
    public List<DataTablesColumn> Columns { get; set; } = null!;
    public DataTablesSearch Search { get; set; } = null!;
    public List<DataTablesOrder>? Order { get; set; }
    /// <summary>
    /// Selected pane values, keyed by the property name with a lower-case first character.
    /// </summary>
    public Dictionary<string, string[]>? SearchPanes { get; set; }
    public Dictionary<string, bool[]>? SearchPanes_null {  get; set; }
    /// <summary>
    /// SearchPanes sends its options as "searchPanes_options".
    /// </summary>
    [ModelBinder(Name = "searchPanes_options")]
    public DataTablesSearchPanesOptions SearchPanesOptions { get; set; } = null!;
    public string? SearchPanesLast { get; set; }
}
