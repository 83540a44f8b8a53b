using LicenseActivationManager.Domain;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Tests;

public class DomainTests
{
    private static License NewLicense(DateTimeOffset? expiration = null)
    {
        var product = new Product(Guid.NewGuid(), "Suite", "private", "public");
        product.AddFeature("CRM", "Customer relations");
        product.AddLimitation("USERS", "Users", 1, 10);
        product.AddLimitation("OPEN", null, null, null);
        return new License(Guid.NewGuid(), product, new Customer(Guid.NewGuid(), "John"), "KEY", expiration);
    }

    [Fact]
    public void License_grants_only_the_products_codes_once_and_within_inclusive_bounds()
    {
        var license = NewLicense();

        license.AddFeature("CRM");
        license.AddLimitation("USERS", 1);
        license.AddLimitation("OPEN", int.MaxValue);
        Assert.Throws<InvalidOperationException>(() => license.AddFeature("CRM"));
        Assert.Throws<InvalidOperationException>(() => license.AddFeature("ERP"));
        Assert.Throws<InvalidOperationException>(() => license.AddLimitation("USERS", 5));
        Assert.Throws<InvalidOperationException>(() => license.AddLimitation("NONE", 5));

        var other = NewLicense();
        other.AddLimitation("USERS", 10);
        Assert.Throws<ArgumentOutOfRangeException>(() => NewLicense().AddLimitation("USERS", 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => NewLicense().AddLimitation("USERS", 11));
        Assert.Equal([1, int.MaxValue], license.Limitations.Select(x => x.Value));
    }

    [Fact]
    public void License_type_follows_its_expiry()
    {
        var license = NewLicense(DateTimeOffset.UtcNow.AddDays(1));
        Assert.Equal(ELicenseType.Timed, license.Type);

        license.UpdateDetails("KEY2", null, null);
        Assert.Equal(ELicenseType.Lifetime, license.Type);
    }

    [Fact]
    public void License_status_changes_and_their_refusals()
    {
        var license = NewLicense();
        var now = DateTimeOffset.UtcNow;

        license.Activate("127.0.0.1", now);
        Assert.Equal((ELicenseStatus.Activated, "127.0.0.1", now), (license.Status, license.ActivatedFromIpAddress, license.ActivatedDateTime));
        Assert.Throws<InvalidOperationException>(() => license.Activate(now, "again"));

        license.Deactivate("back");
        Assert.Equal((ELicenseStatus.Created, null, null), (license.Status, license.ActivatedFromIpAddress, license.ActivatedDateTime));
        Assert.Throws<InvalidOperationException>(() => license.Deactivate("twice"));

        license.Revoke("gone");
        Assert.Equal(ELicenseStatus.Revoked, license.Status);
        Assert.Throws<InvalidOperationException>(() => license.Revoke("twice"));
    }

    [Fact]
    public void Product_features_and_limitations_keep_one_code_each_and_valid_bounds()
    {
        var product = new Product(Guid.NewGuid(), "Suite", "private", "public");
        product.AddFeature("CRM", null);
        product.AddLimitation("USERS", null, 1, 10);

        Assert.Throws<InvalidOperationException>(() => product.AddFeature("CRM", "again"));
        Assert.Throws<InvalidOperationException>(() => product.AddLimitation("USERS", "again", 1, 2));
        Assert.Throws<InvalidOperationException>(() => product.AddLimitation("MAX", null, 5, 4));
        Assert.Throws<InvalidOperationException>(() => product.UpdateLimitationConstraints("USERS", 3, 2));

        product.UpdateFeatureDescription("CRM", "Relations");
        product.UpdateLimitationConstraints("USERS", null, 20);
        product.RemoveLimitation("USERS");
        Assert.Equal("Relations", product.Features.Single().Description);
        Assert.Empty(product.Limitations);
    }
}
