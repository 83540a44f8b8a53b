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
            // Feature codes are keyed per product, so the same code may appear on many products
            // but only once within one product.
            navigationBuilder.HasKey("ProductId", nameof(ProductFeature.Code));
            navigationBuilder.Property(x => x.Code).ValueGeneratedNever();
        });

        builder.OwnsMany(x => x.Limitations, navigationBuilder =>
        {
            // Same composite key as features: one limitation per code per product.
            navigationBuilder.HasKey("ProductId", nameof(ProductLimitation.Code));
            navigationBuilder.Property(x => x.Code).ValueGeneratedNever();
        });
    }
}
