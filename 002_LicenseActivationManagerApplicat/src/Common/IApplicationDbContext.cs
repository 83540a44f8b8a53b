/*
 * Abstraction over an Entity Framework Core context exposing account, settings, customer, product
 * and license sets. Changes made through these sets are persisted only when SaveChangesAsync runs.
 */
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.Common;

public interface IApplicationDbContext
{

    DbSet<Account> Accounts { get; set; }

    DbSet<Domain.Settings> Settings { get; set; }

    DbSet<Customer> Customers { get; set; }

    DbSet<Product> Products { get; set; }

    DbSet<License> Licenses { get; set; }

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);

}
