using LicenseActivationManager.Application.Common.Filtering;
using LicenseActivationManager.Library.Extensions;

namespace LicenseActivationManager.Web.Library.DataTables.Response;

public class SearchPaneBuilder
{
    private Dictionary<string, IEnumerable<DataTablesSearchPaneOption>> _options { get; set; }

    public SearchPaneBuilder()
    {
        _options = new Dictionary<string, IEnumerable<DataTablesSearchPaneOption>>();
    }

    /// <summary>
    /// Adds a pane's options. A property name appended twice throws from Dictionary.Add. Items are
    /// projected lazily, so the source is enumerated when serialized.
    /// </summary>
    public SearchPaneBuilder Append<T>(string propertyName, IEnumerable<GroupDto<T>> items)
    {
        var propertyNameKey = propertyName.LowerCaseFirstCharacters();

        _options.Add(propertyNameKey, items.Select(x => new DataTablesSearchPaneOption
        {
            Value = GetValue(x.Id),
            Label = x.Name ?? string.Empty,
            Count = x.Count,
            Total = x.Total
        }));

        return this;
    }

    public DataTablesSearchPane Build() => new DataTablesSearchPane { Options = _options };

    /// <summary>
    /// Enums, nullable ones too, become their integer text so the pane value round-trips through
    /// TryGetFromSearchPanes; a null id becomes an empty string, which is read back as null.
    /// </summary>
    private string GetValue<T>(T id) => ((Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)).IsEnum ? id == null ? (int?)null : Convert.ToInt32(id) : (object?)id)?.ToString() ?? string.Empty;
}
