/*
 * Copies a license entity and its customer, limitations and features into the client-side license
 * types that the token provider serializes and signs, so these fields decide what a license token
 * contains. Only activated licenses can be mapped: a license with no activation time or no
 * customer throws ArgumentNullException, as do null limitation or feature collections. Empty
 * collections map to empty lists.
 */
using LicenseActivationManager.Client;
using LicenseActivationManager.Domain;
using System.Collections.Generic;

namespace LicenseActivationManager.Application.Common.LicenseTokenProviders;

internal static class LicenseTokenMapper
{
    internal static ClientLicense ToClientLicense(this License license)
    {
        ArgumentNullException.ThrowIfNull(license, nameof(license));
        // Checked up front because the client license takes a non-nullable activation time, read
        // through .Value below.
        ArgumentNullException.ThrowIfNull(license.ActivatedDateTime, nameof(license.ActivatedDateTime));

        return new ClientLicense
        {
            Customer = MapCustomer(license.Customer),
            ActivationKey = license.ActivationKey,
            Type = license.Type,
            ExpirationDateTime = license.ExpirationDateTime,
            ActivatedDateTime = license.ActivatedDateTime.Value,
            ActivatedFromIpAddress = license.ActivatedFromIpAddress,
            Limitations = MapLimitations(license.Limitations),
            Features = MapFeatures(license.Features)
        };
    }

    private static ClientCustomer MapCustomer(Customer customer)
    {
        ArgumentNullException.ThrowIfNull(customer, nameof(customer));

        return new ClientCustomer
        {
            Name = customer.Name,
            Email = customer.Email,
            Phone = customer.Phone,
            AddressLinePrimary = customer.AddressLinePrimary,
            AddressLineSecondary = customer.AddressLineSecondary,
            StreetNumber = customer.StreetNumber,
            PostalCode = customer.PostalCode,
            City = customer.City,
            StateOrRegion = customer.StateOrRegion,
            Country = customer.Country
        };
    }

    private static List<ClientLicenseLimitation> MapLimitations(ICollection<LicenseLimitation> limitations)
    {
        ArgumentNullException.ThrowIfNull(limitations, nameof(limitations));
        
        return limitations.Select(x => new ClientLicenseLimitation
        {
            Code = x.Code,
            Value = x.Value,
        }).ToList();
    }
    
    /// <summary>
    /// Features carry only their code into the client form, while limitations also carry their
    /// value.
    /// </summary>
    private static List<ClientLicenseFeature> MapFeatures(ICollection<LicenseFeature> features)
    {
        ArgumentNullException.ThrowIfNull(features, nameof(features));
        
        return features.Select(x => new ClientLicenseFeature
        {
            Code = x.Code,
        }).ToList();
    }
}
