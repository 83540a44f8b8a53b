/*
 * Fills an empty database with sample data: two login accounts, one customer, two products that
 * each have their own key pair, and three licenses in created, activated and revoked states. Each
 * entity takes its identifier from the injected generator, and each license takes its activation
 * key from the activation key provider. Everything is queued on the context and written by one
 * save at the end. Returns true when seeding is skipped or succeeds and false when it fails.
 */
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ActivationKeyProviders;
using LicenseActivationManager.Application.Common.PasswordHash;
using LicenseActivationManager.Application.Common.SignatureProviders;
using LicenseActivationManager.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseActivationManager.Infrastructure.Persistance.Seeder;

internal class ApplicationDbSeeder : IApplicationDbSeeder
{
    private readonly IApplicationDbContext _context;
    private readonly IUniqueIdentifierGenerator _uniqueIdentifierGenerator;
    private readonly IActivationKeyProvider _activationKeyProvider;
    private readonly IPasswordHasher _passwordHasher;
    private readonly ISignatureProvider _signatureProvider;
    private readonly ITimeProvider _timeProvider;
    private readonly ILogger<ApplicationDbSeeder> _logger;
    private readonly IConfiguration _configuration;

    public ApplicationDbSeeder(
        IApplicationDbContext context,
        IUniqueIdentifierGenerator uniqueIdentifierGenerator,
        IActivationKeyProvider activationKeyProvider,
        IPasswordHasher passwordHasher,
        ISignatureProvider signatureProvider,
        ITimeProvider timeProvider,
        ILogger<ApplicationDbSeeder> logger,
        IConfiguration configuration)
    {
        _context = context;
        _uniqueIdentifierGenerator = uniqueIdentifierGenerator;
        _activationKeyProvider = activationKeyProvider;
        _passwordHasher = passwordHasher;
        _signatureProvider = signatureProvider;
        _timeProvider = timeProvider;
        _logger = logger;
        _configuration = configuration;
    }

    public async Task<bool> TrySeedAsync(CancellationToken cancellationToken = default)
    {
        // Only accounts, customers and products are checked, and a row in any of them skips
        // seeding entirely. This check sits outside the try block, so a failing query propagates
        // to the caller instead of returning false.
        var databaseIsPopulated = await _context.Accounts.AnyAsync() || await _context.Customers.AnyAsync() || await _context.Products.AnyAsync();
        if (databaseIsPopulated)
        {
            _logger.LogDebug(message: $"Skipping seeding database with initial data because database is not empty !");
            return true;
        }

        try
        {
            _logger.LogDebug(message: "Started applying seed data to database...");

            // The sample logins' passwords come from the settings ("Seeding:AdministratorPassword"
            // and "Seeding:DeveloperPassword") and are hashed before being stored.
            _context.Accounts.AddRange(
                new Account(_uniqueIdentifierGenerator.Get(), "Administrator", "admin", _passwordHasher.Hash(_configuration["Seeding:AdministratorPassword"]!)),
                new Account(_uniqueIdentifierGenerator.Get(), "Developer #1", "dev", _passwordHasher.Hash(_configuration["Seeding:DeveloperPassword"]!))
            );


            var customerExample = new Customer(_uniqueIdentifierGenerator.Get(), "John Doe");
            customerExample.UpdateEmail("john.doe@example.com");
            customerExample.UpdateNote("Example customer auto-created by application.");
            _context.Customers.Add(customerExample);

            // Each product asks the signature provider for a fresh pair and passes both halves to
            // its constructor, so the two sample products never share keys.
            var enterpriseKeysPair = _signatureProvider.GenerateKeysPair();
            var productExampleEnterprise = new Product(_uniqueIdentifierGenerator.Get(), "Enterprise Suite", enterpriseKeysPair.PrivateKey, enterpriseKeysPair.PublicKey, "Comprehensive software solution for enterprise operations including CRM, ERP, and Analytics modules. Auto-created as sample by application.");
            productExampleEnterprise.AddFeature("CRM", "Customer Relationship Management module");
            productExampleEnterprise.AddFeature("ERP", "Enterprise Resource Planning module");
            productExampleEnterprise.AddFeature("ANALYTICS", "Advanced Analytics and Reporting");
            // Each limitation has a code, a description and two numbers, and the license values
            // set below fall between them. For example, CONCURRENT_USERS takes 10 and 25 within 1
            // to 1000, and API_CALLS_PER_MONTH takes 5000 within 1000 to 1000000.
            productExampleEnterprise.AddLimitation("CONCURRENT_USERS", "Maximum number of concurrent users", 1, 1000);
            productExampleEnterprise.AddLimitation("API_CALLS_PER_MONTH", "API calls allowed per month", 1000, 1000000);

            var devToolsKeysPair = _signatureProvider.GenerateKeysPair();
            var productExampleDevTools = new Product(_uniqueIdentifierGenerator.Get(), "Developer Tools Pro", devToolsKeysPair.PrivateKey, devToolsKeysPair.PublicKey, "Professional tools for software development including IDE, Debugger, and Build Automation. Auto-created as sample by application.");
            productExampleDevTools.AddFeature("IDE", "Integrated Development Environment");
            productExampleDevTools.AddFeature("DEBUGGER", "Advanced Debugger with breakpoints");
            productExampleDevTools.AddFeature("BUILD_AUTOMATION", "Build automation and CI/CD pipeline");
            productExampleDevTools.AddLimitation("MAX_PROJECTS", "Maximum projects per license", 1, 100);
            productExampleDevTools.AddLimitation("BUILD_MINUTES_PER_MONTH", "Build minutes allowed per month", 100, 50000);

            _context.Products.AddRange(productExampleEnterprise, productExampleDevTools);

            // Licenses use only feature and limitation codes defined on their own product above.
            // Because the product and customer are passed as objects, the licenses are saved
            // together with them. This license has a null expiry date and is never activated.
            var licenseExampleCreated = new License(_uniqueIdentifierGenerator.Get(), productExampleEnterprise, customerExample, _activationKeyProvider.Generate(), null, "Example license in Created status. Auto-created as sample by application.");
            licenseExampleCreated.AddFeature("CRM");
            licenseExampleCreated.AddLimitation("CONCURRENT_USERS", 10);

            // Expiry is one year after the current UTC time, so a license seeded at noon UTC
            // expires at noon UTC on the same calendar day next year. Activation is set to today's
            // UTC date at 09:00, built from Date so it does not depend on the hour of seeding.
            var licenseExampleActivated = new License(_uniqueIdentifierGenerator.Get(), productExampleEnterprise, customerExample, _activationKeyProvider.Generate(), DateTime.UtcNow.AddYears(1), "Example license in Activated status. Auto-created as sample by application.");
            licenseExampleActivated.AddFeature("CRM");
            licenseExampleActivated.AddFeature("ERP");
            licenseExampleActivated.AddLimitation("CONCURRENT_USERS", 25);
            licenseExampleActivated.AddLimitation("API_CALLS_PER_MONTH", 5000);
            licenseExampleActivated.Activate("192.168.1.100", DateTime.UtcNow.Date.AddHours(9));

            var licenseExampleRevoked = new License(_uniqueIdentifierGenerator.Get(), productExampleDevTools, customerExample, _activationKeyProvider.Generate(), null, "Example license in Revoked status. Auto-created as sample by application.");
            licenseExampleRevoked.AddFeature("IDE");
            licenseExampleRevoked.AddFeature("DEBUGGER");
            licenseExampleRevoked.AddLimitation("MAX_PROJECTS", 5);
            // Activate is called before Revoke, so this sample has an activation time, today at
            // 14:30 UTC, as well as a revocation. The revoke reason reuses the note text.
            licenseExampleRevoked.Activate("10.0.0.55", DateTime.UtcNow.Date.AddHours(14).AddMinutes(30));
            licenseExampleRevoked.Revoke("Example license in Revoked status. Auto-created as sample by application.");

            _context.Licenses.AddRange(licenseExampleCreated, licenseExampleActivated, licenseExampleRevoked);

            // This single call writes every queued entity, and EF Core runs it as one transaction
            // on a relational database. A failure here leaves none of the sample data behind.
            await _context.SaveChangesAsync();

            _logger.LogInformation("Successfully applied seed data to database !");
            return true;
        }
        catch (Exception ex)
        {
            // Exceptions from building the sample entities land here as well as those from saving.
            // The method returns false instead of throwing, so the application keeps running
            // without sample data.
            _logger.LogError(ex, "Error applying seed data to database, continuing without seed data.");
            return false;
        }
    }

}
