using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LicenseActivationManager.Infrastructure.Persistance.Configurations;

internal class ProductConfiguration : IEntityTypeConfiguration<Product>
{
    public void Configure(EntityTypeBuilder<Product> builder)
    {
        builder.HasIndex(x => x.Name).IsUnique(true);
        builder.Property(x => x.Id).ValueGeneratedNever();

        builder.OwnsMany(x => x.Features, navigationBuilder =>
        {
            // Keyed by Code alone, so a feature code can exist only once in the whole table,
            // across every product.
            navigationBuilder.HasKey(x => x.Code);
            navigationBuilder.Property(x => x.Code).ValueGeneratedNever();
        });

        builder.OwnsMany(x => x.Limitations, navigationBuilder =>
        {
            // Keyed by Code alone, so a limitation code is unique across all products, unlike
            // license limitations.
            navigationBuilder.HasKey(x => x.Code);
            navigationBuilder.Property(x => x.Code).ValueGeneratedNever();
        });
    }
}
