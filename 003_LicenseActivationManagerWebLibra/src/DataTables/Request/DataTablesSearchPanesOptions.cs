namespace LicenseActivationManager.Web.Library.DataTables.Request;

public class DataTablesSearchPanesOptions
{
    /// <summary>
    /// Defaults used when the client omits these options.
    /// </summary>
    public bool ViewTotal = false;
    public bool Cascade = false;
    public bool ViewCount = true;
}
