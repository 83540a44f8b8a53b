/*
 * A query for the client-side license token of the license with the given Id.
 */
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Client.ClientLicenseTokens;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadClientLicenseToken;

public record LoadClientLicenseTokenQuery(Guid Id) : BaseQuery<ClientLicenseToken>;
