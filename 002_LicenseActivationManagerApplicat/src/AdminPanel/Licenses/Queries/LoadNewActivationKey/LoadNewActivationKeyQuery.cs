/*
 * Query record with no parameters whose result, through BaseQuery, is a string.
 */
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadNewActivationKey;

public record LoadNewActivationKeyQuery : BaseQuery<string>;
