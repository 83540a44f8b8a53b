/*
 * Makes customer names unique in the database and requires customer ids to be supplied by the
 * application instead of being generated by the database.
 */
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LicenseActivationManager.Infrastructure.Persistance.Configurations;

internal class CustomerConfiguration : IEntityTypeConfiguration<Customer>
{
    public void Configure(EntityTypeBuilder<Customer> builder)
    {
        builder.HasIndex(x => x.Name).IsUnique(true);
        builder.Property(x => x.Id).ValueGeneratedNever();
    }
}
