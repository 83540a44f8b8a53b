/*
 * Models one license that ties a customer to a product under an activation key, tracks its
 * lifecycle status and holds the features and limitations it grants. The constructor validates its
 * inputs, starts the license at Created and derives Timed or Lifetime from whether an expiration
 * is given. Features and limitations can only be added with codes that exist on the product, and a
 * code cannot be added twice. The Activate, Deactivate and Revoke methods move Status between
 * states and set or clear the activation data along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Domain
{
    public class License
    {
        public Guid Id { get; private set; }
        public Product Product { get; private set; } = null!;
		public Customer Customer { get; private set; } = null!;
		public string ActivationKey { get; private set; } = null!;
		public ELicenseStatus Status { get; private set; }
		public ELicenseType Type { get; private set; }
		public DateTimeOffset? ExpirationDateTime { get; private set; }
		public DateTimeOffset? ActivatedDateTime { get; private set; }
		public string? ActivatedFromIpAddress { get; private set; }
		public string? Note { get; private set; }

		public ICollection<LicenseLimitation> Limitations { get; private set; }
		public ICollection<LicenseFeature> Features { get; private set; }

		/// <summary>
		/// Parameterless and internal, so only this assembly can build an instance that skips the
		/// constructor's checks; it assigns nothing.
		/// </summary>
		internal License() { }

		public License(Guid id,
		               Product product,
		               Customer customer,
		               string activationKey,
		               DateTimeOffset? expirationDateTime = null,
		               string? note = null)
		{
			ArgumentNullException.ThrowIfNull(product);
			ArgumentNullException.ThrowIfNull(customer);
			ArgumentException.ThrowIfNullOrWhiteSpace(activationKey);

			Id = id;
			Product = product;
			Customer = customer;
			ActivationKey = activationKey;
			Status = ELicenseStatus.Created;
			// Type follows the expiration: a given expiration makes the license Timed, and null
			// makes it Lifetime.
			Type = expirationDateTime.HasValue ? ELicenseType.Timed : ELicenseType.Lifetime;
			ExpirationDateTime = expirationDateTime;
			Note = note;

			Limitations = new List<LicenseLimitation>();
			Features = new List<LicenseFeature>();
		}

		public void AddFeature(string code)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(code);

			// Codes are compared with ordinal string equality, so "Export" and "export" count as
			// different codes.
			if(!Product.Features.Any(x => x.Code == code))
			{
				throw new InvalidOperationException($"Feature with code '{code}' does not exist in the associated product.");
			}

			if(Features.Any(x => x.Code == code))
			{
				throw new InvalidOperationException($"Feature with code '{code}' is already added to this license.");
			}

			Features.Add(new LicenseFeature(code));
		}

		public void AddLimitation(string code, int value)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(code);

			var productLimitation = Product.Limitations.FirstOrDefault(x => x.Code == code);

			if(productLimitation is null)
			{
				throw new InvalidOperationException($"Limitation with code '{code}' does not exist in the associated product.");
			}

			if(Limitations.Any(x => x.Code == code))
			{
				throw new InvalidOperationException($"Limitation with code '{code}' is already added to this license.");
			}

			// Each bound is optional and inclusive: with MinValue 1 and MaxValue 10, a value of 10
			// passes and 11 throws; a missing bound leaves that side open.
			if(productLimitation.MinValue.HasValue)
			{
				ArgumentOutOfRangeException.ThrowIfLessThan(value, productLimitation.MinValue.Value);
			}

			if(productLimitation.MaxValue.HasValue)
			{
				ArgumentOutOfRangeException.ThrowIfGreaterThan(value, productLimitation.MaxValue.Value);
			}

			Limitations.Add(new LicenseLimitation(code, value));
		}

		/// <summary>
		/// Re-derives Type from the new expiration so it stays consistent with ExpirationDateTime;
		/// Status, features and limitations are left unchanged.
		/// </summary>
		public void UpdateDetails(string activationKey, DateTimeOffset? expirationDateTime, string? note)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(activationKey);

			ActivationKey = activationKey;
			ExpirationDateTime = expirationDateTime;
			Type = expirationDateTime.HasValue ? ELicenseType.Timed : ELicenseType.Lifetime;
			Note = note;
		}

		/// <summary>
		/// Lets callers rebuild the feature set through AddFeature, since there is no method to
		/// remove a single entry.
		/// </summary>
		public void ClearFeatures()
		{
			Features.Clear();
		}

		public void ClearLimitations()
		{
			Limitations.Clear();
		}

		/// <summary>
		/// Only an Activated status is rejected, so a Created or Revoked license can be activated;
		/// any earlier activation values are overwritten.
		/// </summary>
		public void Activate(string ipAddress, DateTimeOffset activatedDateTime)
        {
            if (Status == ELicenseStatus.Activated)
            {
                throw new InvalidOperationException("License is already activated.");
            }

            Status = ELicenseStatus.Activated;
            ActivatedFromIpAddress = ipAddress;
            ActivatedDateTime = activatedDateTime;
        }

        /// <summary>
        /// This overload records no IP address, so ActivatedFromIpAddress keeps whatever value it
        /// had before, and it replaces Note.
        /// </summary>
        public void Activate(DateTimeOffset activatedDateTime, string note)
        {
            if(Status == ELicenseStatus.Activated)
            {
                throw new InvalidOperationException("License is already activated.");
			}

			Status = ELicenseStatus.Activated;
			ActivatedDateTime = activatedDateTime;
			Note = note;
		}

		public void Deactivate(string note)
        {
            if (Status != ELicenseStatus.Activated)
            {
                throw new InvalidOperationException("License is not activated.");
            }

            // Returns the license to Created and clears the activation data, so Activate can be
            // called again.
            Status = ELicenseStatus.Created;
            ActivatedFromIpAddress = null;
            ActivatedDateTime = null;
			Note = note;
        }

        public void Revoke(string note)
        {
            if(Status == ELicenseStatus.Revoked)
            {
                throw new InvalidOperationException("License is already revoked.");
			}

			// Any non-Revoked status is accepted, including Created, and the activation data is
			// cleared.
			Status = ELicenseStatus.Revoked;
			ActivatedFromIpAddress = null;
			ActivatedDateTime = null;
			Note = note;
		}
    }
}
