/*
 * One sort entry: an index into Columns and a direction, where only "asc" is ascending.
 */
namespace LicenseActivationManager.Web.Library.DataTables.Request;

public class DataTablesOrder
{
    public int Column { get; set; }
    public string Dir { get; set; } = null!;
}
