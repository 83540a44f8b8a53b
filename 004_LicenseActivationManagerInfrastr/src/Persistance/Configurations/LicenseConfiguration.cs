/*
 * Maps licenses with a unique activation key, ids assigned by the application, and required links
 * to one product and one customer. Features and limitations are stored as owned rows.
 */
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace LicenseActivationManager.Infrastructure.Persistance.Configurations;

internal class LicenseConfiguration : IEntityTypeConfiguration<License>
{
    public void Configure(EntityTypeBuilder<License> builder)
    {
        builder.HasIndex(x => x.ActivationKey).IsUnique(true);
        builder.Property(x => x.Id).ValueGeneratedNever();
        // Stored as numbers, because SQLite cannot order or compare DateTimeOffset text.
        builder.Property(x => x.ExpirationDateTime).HasConversion(new DateTimeOffsetToBinaryConverter());
        // The activation time gets the same numeric storage as the expiration time.
        builder.Property(x => x.ActivatedDateTime).HasConversion(new DateTimeOffsetToBinaryConverter());

        // `WithMany()` has no navigation, so neither the product nor the customer holds a
        // collection of licenses. Because the link is required, the foreign keys cannot be null.
        builder.HasOne(x => x.Product).WithMany().IsRequired(true);
        builder.HasOne(x => x.Customer).WithMany().IsRequired(true);

        builder.OwnsMany(x => x.Features, navigationBuilder =>
        {
            // Keying on `LicenseId` and `Code` allows a given feature code at most once per
            // license.
            navigationBuilder.HasKey(nameof(LicenseFeature.LicenseId), nameof(LicenseFeature.Code));
            navigationBuilder.Property(x => x.Code).ValueGeneratedNever();
        });

        builder.OwnsMany(x => x.Limitations, navigationBuilder =>
        {
            // The same composite key applies to limitations: at most one limitation row per code
            // per license.
            navigationBuilder.HasKey(nameof(LicenseLimitation.LicenseId), nameof(LicenseLimitation.Code));
            navigationBuilder.Property(x => x.Code).ValueGeneratedNever();
        });
    }
}
