/*
 * SearchPanes display options; if none are bound, counts are shown and totals and cascading are
 * off.
 */
namespace LicenseActivationManager.Web.Library.DataTables.Request;

public class DataTablesSearchPanesOptions
{
    public bool ViewTotal { get; set; } = false;
    public bool Cascade { get; set; } = false;
    public bool ViewCount { get; set; } = true;
}
