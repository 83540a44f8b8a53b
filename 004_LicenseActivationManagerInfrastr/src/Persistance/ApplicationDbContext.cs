/*
 * Exposes the application's entity sets through an EF Core context, which the rest of the
 * application reaches via IApplicationDbContext. The model is built from one configuration class
 * per entity. The database provider comes from options passed to the second constructor, or else
 * from a bare SQLite fallback.
 */
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Domain;
using LicenseActivationManager.Infrastructure.Persistance.Configurations;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseActivationManager.Infrastructure.Persistance;

internal class ApplicationDbContext : DbContext, IApplicationDbContext
{
    #region Datasets

    /// <inheritdoc/>
    public DbSet<Account> Accounts { get; set; } = null!;

    /// <inheritdoc/>
    public DbSet<Settings> Settings { get; set; } = null!;

    /// <inheritdoc/>
    public DbSet<Customer> Customers { get; set; } = null!;

    /// <inheritdoc/>
    public DbSet<Product> Products { get; set; } = null!;

    /// <inheritdoc/>
    public DbSet<License> Licenses { get; set; } = null!;

    #endregion

    /// <summary>
    /// Create a new instance of Application's Database Context
    /// </summary>
    public ApplicationDbContext()
    {
    }

    /// <summary>
    /// Create a new instance of Application's Database Context with configured database provider 
    /// </summary>
    /// <param name="options">Configured database provider</param>
    public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : base(options)
    {
    }

    public override async Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        return await base.SaveChangesAsync(cancellationToken);
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Each entity's mapping lives in its own configuration class, and these five calls cover
        // the five sets declared above.
        builder.ApplyConfiguration(new AccountConfiguration());
        builder.ApplyConfiguration(new SettingsConfiguration());
        builder.ApplyConfiguration(new CustomerConfiguration());
        builder.ApplyConfiguration(new ProductConfiguration());
        builder.ApplyConfiguration(new LicenseConfiguration());

        base.OnModelCreating(builder);
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Registration passes options that already set SQLite with a file path. This fallback
        // therefore runs only when no options were given, as with the parameterless constructor,
        // and it sets no connection string.
        if (!optionsBuilder.IsConfigured)
        {
            optionsBuilder.UseSqlite();
        }

        base.OnConfiguring(optionsBuilder);
    }

}
