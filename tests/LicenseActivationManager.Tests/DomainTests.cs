/*
 * Tests License and Product on their own, without the web host: which feature and limitation codes
 * a licence may take, how its type follows its expiry, and that product bounds stay ordered.
 */
using LicenseActivationManager.Domain;
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Tests;

public class DomainTests
{
    /// <summary>
    /// The product grants CRM, a USERS limitation bounded 1 to 10, and an OPEN limitation with no
    /// bounds; the licence starts with no features or limitations.
    /// </summary>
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
        // OPEN has no bounds, so even int.MaxValue is accepted.
        license.AddLimitation("OPEN", int.MaxValue);
        // A code that is already on the licence, or that the product lacks, is refused.
        Assert.Throws<InvalidOperationException>(() => license.AddFeature("CRM"));
        Assert.Throws<InvalidOperationException>(() => license.AddFeature("ERP"));
        Assert.Throws<InvalidOperationException>(() => license.AddLimitation("USERS", 5));
        Assert.Throws<InvalidOperationException>(() => license.AddLimitation("NONE", 5));

        // A new licence is used because USERS is already on the first one; 10 passing shows that
        // the upper bound is inclusive, as the earlier 1 did for the lower bound.
        var other = NewLicense();
        other.AddLimitation("USERS", 10);
        // 0 and 11 fall just outside 1 to 10 and throw ArgumentOutOfRangeException, not
        // InvalidOperationException.
        Assert.Throws<ArgumentOutOfRangeException>(() => NewLicense().AddLimitation("USERS", 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => NewLicense().AddLimitation("USERS", 11));
        // The refused calls added nothing, and the two limitations keep their order of addition.
        Assert.Equal([1, int.MaxValue], license.Limitations.Select(x => x.Value));
    }

    [Fact]
    public void License_type_follows_its_expiry()
    {
        var license = NewLicense(DateTimeOffset.UtcNow.AddDays(1));
        Assert.Equal(ELicenseType.Timed, license.Type);

        // With no expiry given, the licence becomes Lifetime.
        license.UpdateDetails("KEY2", null, null);
        Assert.Equal(ELicenseType.Lifetime, license.Type);
    }

    [Fact]
    public void Product_limitation_bounds_stay_ordered_when_changed()
    {
        var product = new Product(Guid.NewGuid(), "Suite", "private", "public");
        product.AddLimitation("USERS", null, 1, 10);

        // A minimum of 3 above a maximum of 2 is refused, and the old bounds of 1 and 10 stay.
        Assert.Throws<InvalidOperationException>(() => product.UpdateLimitationConstraints("USERS", 3, 2));
        Assert.Equal((1, 10), (product.Limitations.Single().MinValue, product.Limitations.Single().MaxValue));
    }
}
