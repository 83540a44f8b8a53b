/*
 * A parameterless query that asks for the customer id and name pairs.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadAllCustomersKeyValue;

public record LoadAllCustomersKeyValueQuery : BaseQuery<List<KeyValuePair<Guid, string>>>;
