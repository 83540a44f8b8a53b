/*
 * Maps the settings record and its three owned parts. All of them are seeded from
 * `Settings.GetDefault()`, so migrations insert one default row. Each owned part is seeded on its
 * own, with `SettingsId` set to the owner's id, which links it to the seeded settings row.
 */
using LicenseActivationManager.Domain;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LicenseActivationManager.Infrastructure.Persistance.Configurations;

internal class SettingsConfiguration : IEntityTypeConfiguration<Settings>
{
    public void Configure(EntityTypeBuilder<Settings> builder)
    {
        // One default instance supplies every seed value, so the owner id and each owned part's
        // `SettingsId` always agree.
        Settings defaultSettings = Settings.GetDefault();

        // Ids are never generated by the database, so the seeded id is stored exactly as given.
        builder.Property(x => x.Id).ValueGeneratedNever();

        builder.OwnsOne(x => x.AboutUsPage, aboutUsPageSettings =>
        {
            // `HasMaxLength` counts string length, so the limit here is 1024 × 32 = 32768
            // characters.
            aboutUsPageSettings.Property(x => x.Html).HasMaxLength(1024 * 32); // 32KB

            // An anonymous object is used because the `SettingsId` link has no property on the
            // owned type.
            aboutUsPageSettings.HasData(new
            {
                SettingsId = defaultSettings.Id,
                defaultSettings.AboutUsPage.Show,
                defaultSettings.AboutUsPage.Html
            });
        });

        builder.OwnsOne(x => x.ContactUsPage, contactUsPageSettings =>
        {
            contactUsPageSettings.Property(x => x.Html).HasMaxLength(1024 * 32); // 32KB

            contactUsPageSettings.HasData(new
            {
                SettingsId = defaultSettings.Id,
                defaultSettings.ContactUsPage.Show,
                defaultSettings.ContactUsPage.Html
            });
        });

        builder.OwnsOne(x => x.LicenseSettings, licenseSettings =>
        {
            licenseSettings.Property(x => x.ClientLicenseToken).HasMaxLength(1024 * 32); // 32KB

            licenseSettings.HasData(new
            {
                SettingsId = defaultSettings.Id,
                defaultSettings.LicenseSettings.ClientLicenseToken,
            });
        });

        // Only these scalar columns are seeded on the owner; the owned parts get their rows from
        // their own `HasData` calls above.
        builder.HasData(new
        {
            defaultSettings.Id,
            defaultSettings.MaxWrongPasswordCount,
            defaultSettings.MinPasswordLength,
            defaultSettings.MaxPasswordLength
        });
    }
}
